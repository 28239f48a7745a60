/*
 * Makes a new AssociatedModelsHostObject for each dialog id. Every instance gets the same set of
 * shared services, which this factory receives once and keeps. Create is the only part that
 * changes between calls: it passes the given id and the stored dependencies on by name, because
 * the host object's constructor takes them in a different order.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    using System;
    using Autodesk.Bim360.DesktopConnector.Issues;
    using Autodesk.Bim360.Revit.Issues.Addin.Eventing;
    using Autodesk.Bim360.Revit.Issues.Addin.Helpers;
    using Autodesk.Bim360.Revit.Issues.Addin.UI;
    using Microsoft.Extensions.Logging;

    /// <summary>
    /// Class used to create instances of <see cref="AssociatedModelsHostObject"/>.
    /// </summary>
    public class AssociatedModelsHostObjectFactory : IAssociatedModelsHostObjectFactory
    {
        /// <summary>
        /// These are given to every host object that this factory makes, so all dialogs share the
        /// same application state, connector and coordinator instances.
        /// </summary>
        private readonly IApplicationState _applicationState;
        private readonly IDialogLookup _dialogLookup;
        private readonly IDesktopConnectorFacade _desktopConnectorFacade;
        private readonly IPathAdapter _pathAdapter;
        private readonly IRequestCoordinator _requestCoordinator;
        private readonly IRiaAuthorization _riaAuthorization;
        private readonly ILogger _logger;
        private readonly IRequestHandlerFactory _requestHandlerFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="AssociatedModelsHostObjectFactory"/> class.
        /// </summary>
        /// <param name="applicationState">The application state.</param>
        /// <param name="dialogLookup">The dialog lookup.</param>
        /// <param name="desktopConnector">The desktop connector facade.</param>
        /// <param name="pathAdapter">The path adapter.</param>
        /// <param name="requestCoordinator">The request coordinator.</param>
        /// <param name="riaAuthorization">The ria authorization.</param>
        /// <param name="logger">The logger.</param>
        /// <param name="requestHandlerFactory">The request Handle Factory.</param>
        public AssociatedModelsHostObjectFactory(IApplicationState applicationState,
            IDialogLookup dialogLookup,
            IDesktopConnectorFacade desktopConnector,
            IPathAdapter pathAdapter,
            IRequestCoordinator requestCoordinator,
            IRiaAuthorization riaAuthorization,
            ILogger logger,
            IRequestHandlerFactory requestHandlerFactory)
        {
            this._applicationState = applicationState;
            this._dialogLookup = dialogLookup;
            this._desktopConnectorFacade = desktopConnector;
            this._pathAdapter = pathAdapter;
            this._requestCoordinator = requestCoordinator;
            this._riaAuthorization = riaAuthorization;
            _logger = logger;
            _requestHandlerFactory = requestHandlerFactory;
        }

        /// <inheritdoc/>
        public IDialogHostObject Create(Guid id)
        {
            // Each call returns a new instance. Named arguments keep the logger and request
            // handler factory matched to the right parameters, even though the constructor orders
            // its parameters differently from this factory's constructor.
            return new AssociatedModelsHostObject(
                id: id,
                applicationState: _applicationState,
                dialogLookup: _dialogLookup,
                desktopConnector: _desktopConnectorFacade,
                pathAdapter: _pathAdapter,
                requestCoordinator: _requestCoordinator,
                requestHandlerFactory: _requestHandlerFactory,
                riaAuthorization: _riaAuthorization,
                logger: _logger);
        }
    }
}
