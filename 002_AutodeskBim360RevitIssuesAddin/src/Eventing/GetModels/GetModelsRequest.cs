/*
 * Acts as both request and handler: it answers a JavaScript callback from the web panel with JSON
 * describing either the selected models or the active model error. Execute starts the asynchronous
 * work on the thread pool and returns at once. ExecuteAsync builds the JSON from the shared
 * application state and the model collection provider, sends it through the callback, and then
 * disposes the callback.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.GetModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using RevitAPIUI.Adapters;

    using Extensions;
    using ModelProvision;
    using ModelProvision.DTO;
    
    using CefSharp;

    /// <summary>
    /// Request handler for RIA get models requests.
    /// </summary>
    public class GetModelsRequest : BaseRequest, IRequestHandler
    {
        // ********************************
        // Constructor
        // ********************************
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public GetModelsRequest(
            IJavascriptCallback callback,
            IModelCollectionProvider modelCollectionProvider,
            IApplicationState state) : base(false)
        {
            _callback = callback;
            _modelCollectionProvider = modelCollectionProvider;
            _state = state;
        }

        #endregion

        // ********************************
        // Public methods - Event implementation
        // ********************************
        #region Public Methods

        /// <inheritdoc />
        public void Execute(IUIApplication uiApplication)
        {
            uiApplication = uiApplication ?? throw new ArgumentNullException(nameof(uiApplication));

            // The task is discarded, so Execute does not wait for it and the caller never sees
            // exceptions from ExecuteAsync. No token is passed, so the work runs with the default
            // cancellation token.
            var _ = Task.Run(async () => await ExecuteAsync(uiApplication).ConfigureAwait(false));
        }

        /// <inheritdoc />
        public async Task ExecuteAsync(IUIApplication uiApplication, CancellationToken cancellationToken = default)
        {
            if (uiApplication == null)
            {
                throw new ArgumentNullException(nameof(uiApplication));
            }

            // When the callback can no longer execute, the method returns early and does not
            // dispose the callback.
            if (!_callback.CanExecute)
            {
                return;
            }

            // The callback is disposed after the result is sent, and also when building the JSON
            // throws, so each instance answers at most once.
            using (_callback)
            {
                // We either have a valid model collection or an error but not both.

                // Get the json of the model collection or the error.
                string result;
                // An existing error takes priority: the JSON then holds only the error, and the
                // selected models are not queried.
                if (_state.ActiveModelError != null)
                {
                    var modelCollection = new ModelCollection() { Error = _state.ActiveModelError };
                    result = modelCollection.ToJson();
                }
                else
                {
                    IEnumerable<RelatedModelProps> models = await _state.GetSelectedModels(cancellationToken).ConfigureAwait(false);
                    var relatedModels = new ReadOnlyCollection<RelatedModelProps>(models.ToList());
                    result = _modelCollectionProvider.GetModelCollectionJson(relatedModels);
                }

                await _callback.ExecuteAsync(result).ConfigureAwait(false);
            }
        }

        /// <inheritdoc />
        public string GetName() => GetType().Name;

        #endregion

        #region Private Attributes
        
        private readonly IJavascriptCallback _callback;

        private readonly IModelCollectionProvider _modelCollectionProvider;

        private readonly IApplicationState _state;

        #endregion
    }
}
