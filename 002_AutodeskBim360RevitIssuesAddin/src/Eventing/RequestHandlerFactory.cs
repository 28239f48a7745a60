/*
 * Maps each concrete request type to a creator function that gets the handler's dependencies from
 * the service provider and combines them with the request into a handler. The constructor fills
 * this lookup table once. Create then finds the creator by the request's exact runtime type and
 * invokes it, so every Create call builds a new handler. GetModelsRequest is the one entry that
 * needs nothing from the container, because the request object is itself the handler and is
 * returned as is.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing
{
    using System;
    using System.Collections.Generic;

    using Microsoft.Extensions.DependencyInjection;

    using Configuration;
    using Eventing.GetModels;
    using Eventing.LaunchHelp;
    using Eventing.LaunchDialog;
    using Eventing.LaunchInformation;
    using Eventing.LaunchExternalUrl;
    using Eventing.Notify;
    using Eventing.ReloadIssues;
    using Helpers;
    using Sso;
    using UI;
    using Browsing;
    using Revit.Addin.Support.Revit;
    using Revit.Addin.Support.Revit.Mocking;

    using Microsoft.Extensions.Options;

    /// <summary>
    /// Factory that creates the request handlers for requests.
    /// </summary>
    public class RequestHandlerFactory : IRequestHandlerFactory
    {
        // ********************************
        // Private members
        // ********************************
        #region Private Attributes

        private readonly IServiceProvider _serviceProvider;

        /// <summary>
        /// Keyed by exact runtime type, so a subclass of a registered request does not match its
        /// base entry and Create throws for it. The creators below ignore their provider argument
        /// and read the _serviceProvider field instead; Create passes that same field in anyway.
        /// </summary>
        private readonly IDictionary<Type, Func<IRequest, IServiceProvider, IRequestHandler>> _creationDictionary =
            new Dictionary<
                Type, Func<IRequest, IServiceProvider, IRequestHandler>>();

        #endregion

        // ********************************
        // Constructor
        // ********************************
        #region Constructor

        /// <summary>
        /// Constructor creates the dictionary which maps requests to handlers.
        /// </summary>
        public RequestHandlerFactory(IServiceProvider serviceProvider)
        {
            // Every creator reads this field when it is invoked. The value is not checked for null
            // here, so a null provider only shows up once a creator runs.
            _serviceProvider = serviceProvider;

            // Dictionary.Add throws on a duplicate key, so each request type can be registered
            // only once; a second mapping for the same type makes the constructor throw.
            _creationDictionary.Add(
                typeof(ReloadIssuesRequest),
                (
                    request,
                    _
                ) =>
                {
                    // The cast cannot fail, because this entry is only chosen when the request's
                    // exact runtime type is ReloadIssuesRequest.
                    return CreateReloadIssuesRequestHandler((ReloadIssuesRequest)request, _serviceProvider);
                });

            _creationDictionary.Add(
                typeof(LaunchInformationRequest),
                (
                    request,
                    _
                ) =>
                {
                    return CreateLaunchInformationRequestHandler((LaunchInformationRequest)request, _serviceProvider);
                });

            _creationDictionary.Add(
                typeof(LaunchHelpRequest),
                (
                    request,
                    _
                ) =>
                {
                    return CreateLaunchHelpRequestHandler((LaunchHelpRequest)request, _serviceProvider);
                });

            _creationDictionary.Add(typeof(LaunchExternalUrlRequest), (
                                        request,
                                        _conserviceProvidertainer
                                    ) =>
            {
                return CreateLaunchExternalUrlRequestHandler((LaunchExternalUrlRequest)request, _serviceProvider);
            });

            _creationDictionary.Add(
                typeof(NotifyRequest),
                (
                    request,
                    _
                ) =>
                {
                    return CreateNotifyRequestHandler((NotifyRequest)request, _serviceProvider);
                });

            _creationDictionary.Add(
                typeof(GetModelsRequest),
                (
                    request,
                    _
                ) =>
                {
                    // Passes the request straight through: GetModelsRequest implements
                    // IRequestHandler and already carries its callback and providers, so no
                    // container lookup is needed.
                    return CreateGetModelsRequestHandler((GetModelsRequest)request);
                });

            _creationDictionary.Add(
                typeof(LaunchDialogRequest),
                (
                    request,
                    _
                ) =>
                {
                    // Registered under the concrete LaunchDialogRequest type but cast to
                    // ILaunchDialogRequest, so the handler depends only on the interface; other
                    // implementations of that interface have no entry of their own.
                    return CreateLaunchDialogRequestHandler((ILaunchDialogRequest)request, _serviceProvider);
                });
        }

        #endregion

        // ********************************
        // Public methods - Interface implementation
        // ********************************
        #region Public Methods

        /// <inheritdoc />
        public IRequestHandler Create(IRequest request)
        {
            // Checked first because request.GetType() below would otherwise throw a
            // NullReferenceException instead of a clear argument error.
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            // Example: a NotifyRequest finds its entry and gets a NotifyHandler, while a request
            // type with no entry ends in the ArgumentException, which names the full type.
            if (!_creationDictionary.TryGetValue(
                    request.GetType(),
                    out Func<IRequest, IServiceProvider, IRequestHandler> creator))
            {
                throw new ArgumentException(
                    $"Unable to resolve handler for request type: {request.GetType()
                        .FullName}",
                    nameof(request));
            }

            // GetRequiredService inside a creator throws InvalidOperationException when a
            // dependency is not registered, and that exception reaches the caller unchanged.
            IRequestHandler handler = creator.Invoke(request, _serviceProvider);
            return handler;
        }

        #endregion

        // ********************************
        // Private methods
        // ********************************
        #region Private Methods

        /// <summary>
        /// Create the Reload Issues Request Handler.
        /// </summary>
        private static IRequestHandler CreateReloadIssuesRequestHandler(
            ReloadIssuesRequest request, IServiceProvider serviceProvider)
        {
            // The pane is resolved when the handler is created, not when the factory is built, so
            // it only has to be registered by the time the first reload request arrives.
            IIssuesPane issuesPane = serviceProvider.GetRequiredService<IIssuesPane>();

            return new ReloadIssuesHandler(issuesPane, request);
        }

        /// <summary>
        /// Create the Launch Information Request Handler.
        /// </summary>
        private static IRequestHandler CreateLaunchInformationRequestHandler(
            LaunchInformationRequest request, IServiceProvider serviceProvider)
        {
            // LaunchInformationHandler rejects a null options Value, so StartupOptions must be
            // configured before an information request comes in.
            IOptions<StartupOptions> startupOptions = serviceProvider.GetRequiredService<IOptions<StartupOptions>>();
            IAddinInformationProvider addinVersionProvider = serviceProvider.GetRequiredService<IAddinInformationProvider>();
            IImageHelper imageHelper = serviceProvider.GetRequiredService<IImageHelper>();

            return new LaunchInformationHandler(startupOptions, request, addinVersionProvider, imageHelper);
        }

        /// <summary>
        /// Create the Launch Help Request Handler.
        /// </summary>
        private IRequestHandler CreateLaunchHelpRequestHandler(
            LaunchHelpRequest request, IServiceProvider serviceProvider)
        {
            IHelpLauncher helpLauncher = serviceProvider.GetRequiredService<IHelpLauncher>();

            return new LaunchHelpHandler(request, helpLauncher);
        }

        /// <summary>
        /// Create the Launch External Url Request Handler.
        /// </summary>
        private static IRequestHandler CreateLaunchExternalUrlRequestHandler(
            LaunchExternalUrlRequest request, IServiceProvider serviceProvider)
        {
            // Both services are passed in because the handler decides only at execution time
            // whether to sign the URL, based on the request's flag and the login state.
            IProcess processAdapter = serviceProvider.GetRequiredService<IProcess>();
            IRevitSso sso = serviceProvider.GetRequiredService<IRevitSso>();

            return new LaunchExternalUrlHandler(processAdapter, sso, request);
        }

        /// <summary>
        /// Create the Notify Request Handler.
        /// </summary>
        private static IRequestHandler CreateNotifyRequestHandler(
            NotifyRequest request, IServiceProvider serviceProvider)
        {
            // The notification goes out through the host object, not through the Revit application
            // that is later passed to Execute.
            IIssuesHostObject hostObject = serviceProvider.GetRequiredService<IIssuesHostObject>();

            return new NotifyHandler(hostObject, request);
        }

        /// <summary>
        /// Create the Get Models Request Handler.
        /// </summary>
        private static IRequestHandler CreateGetModelsRequestHandler(IRequestHandler request)
        {
            return request;
        }

        /// <summary>
        /// Create the Launch Dialog Request Handler.
        /// </summary>
        private static IRequestHandler CreateLaunchDialogRequestHandler(
            ILaunchDialogRequest request, IServiceProvider serviceProvider)
        {
            // The lookup receives the request's dialog settings only when the handler runs.
            IDialogLookup dialogLookup = serviceProvider.GetRequiredService<IDialogLookup>();

            return new LaunchDialogHandler(dialogLookup, request);
        }

        #endregion
    }
}
