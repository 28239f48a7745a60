/*
 * Serves as the JavaScript-bound object of the overview page. Its public methods read and write
 * the shared IApplicationState, queue launch requests on the request coordinator, and pass sign-in
 * and token calls to IRiaAuthorization. Methods that need async model data run the private async
 * versions on the thread pool and block until they finish, so the page gets a plain return value.
 * Changes to application-state properties are pushed to the one JavaScript callback the page
 * registered, and Dispose detaches that subscription.
 */
using Autodesk.Bim360.Revit.Issues.Addin.Eventing;
using Autodesk.Bim360.Revit.Issues.Addin.Eventing.LaunchDialog;
using Autodesk.Bim360.Revit.Issues.Addin.Eventing.LaunchExternalUrl;
using Autodesk.Bim360.Revit.Issues.Addin.Eventing.LaunchHelp;
using Autodesk.Bim360.Revit.Issues.Addin.Eventing.LaunchInformation;
using Autodesk.Bim360.Revit.Issues.Addin.Helpers;
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision.DTO;
using Autodesk.Bim360.Revit.Issues.Addin.Persistence;
using Autodesk.Bim360.Revit.Issues.Addin.UI;
using CefSharp;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    public class OverviewHostObject : RiaRefreshableHostObject
    {
        private readonly IApplicationState _applicationState;
        private readonly IRequestCoordinator _requestCoordinator;
        private readonly IRevitHelper _revitHelper;
        private readonly IRiaAuthorization _riaAuthorization;
        private readonly IToleranceSettingsDialogSettingsFactory _dialogSettingsFactory;
        /// <summary>
        /// Holds only the most recently registered page callback, which receives the name of each
        /// changed application-state property.
        /// </summary>
        private IJavascriptCallback _propertyChangedCallback;

        public OverviewHostObject(IApplicationState applicationState,
            IRequestCoordinator requestCoordinator,
            IRevitHelper revitHelper,
            IRiaAuthorization riaAuthorization,
            IToleranceSettingsDialogSettingsFactory dialogSettingsFactory)
        {
            _applicationState = applicationState;
            _requestCoordinator = requestCoordinator;
            _revitHelper = revitHelper;
            // The handler is detached again in Dispose. It tolerates firing before any callback is
            // registered.
            _applicationState.PropertyChanged += ApplicationStateOnPropertyChanged;
            _riaAuthorization = riaAuthorization;
            _dialogSettingsFactory = dialogSettingsFactory;
        }

        public void RegisterPropertyChangedCallback(IJavascriptCallback propertyChangedCallback)
        {
            // A previous callback is disposed before being replaced, so at most one is held.
            _propertyChangedCallback?.Dispose();
            _propertyChangedCallback = propertyChangedCallback;
        }

        public bool IsFedRampEnvironment()
        {
            return _applicationState.IsFedRampEnvironment();
        }

        public LoadModelResult GetOverviewModel()
        {
            // Task.Run keeps the awaits off the calling thread's context. GetAwaiter().GetResult()
            // blocks until done and rethrows the original exception rather than an
            // AggregateException.
            return Task.Run(() => GetOverviewModelAsync()).GetAwaiter().GetResult();
        }

        public void SetOverviewModelId(string itemId)
        {
            Task.Run(() => SetOverviewModelIdAsync(itemId)).GetAwaiter().GetResult();
        }

        public IEnumerable<RelatedModelDto> GetSelectedModels()
        {
            return Task.Run(() => GetSelectedModelsAsync()).GetAwaiter().GetResult();
        }

        public void LaunchBrowser(string url, bool sign)
        {
            _requestCoordinator.Make(new LaunchExternalUrlRequest(url, sign));
            // Unlike the other launch methods, this one also calls PokeRevit after queueing the
            // request.
            _revitHelper.PokeRevit();
        }

        /// <summary>
        /// The LaunchInformation command launches the information window       
        /// </summary>
        public void LaunchInformation()
        {
            _requestCoordinator.Make(new LaunchInformationRequest());
        }

        /// <summary>
        /// The LaunchHelp command launches the main help window or, optionally, a
        /// help page. The name of the page to navigate to is optional: if omitted,
        /// the main page opens, otherwise the specific page is opened. 
        /// </summary>
        public void LaunchHelp(string helpId = null)
        {
            _requestCoordinator.Make(new LaunchHelpRequest(helpId));
        }

        private void ApplicationStateOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_propertyChangedCallback != null && _propertyChangedCallback.CanExecute)
            {
                // Fire-and-forget: the task is discarded, so a failure of the page callback is not
                // observed here. A missing callback, or one that cannot execute, is skipped
                // silently.
                _ = _propertyChangedCallback.ExecuteAsync(e.PropertyName);
            }
        }
        #region Authorization

        [ExcludeFromCodeCoverage]
        public void GetToken(IJavascriptCallback callback)
        {
            _riaAuthorization.GetToken(callback);
        }

        #endregion

        public string[] GetSelectedStatuses()
        {
            return _applicationState.SelectedStatuses;
        }

        public ToleranceSettings GetToleranceSettings()
        {
            return _applicationState.ToleranceSettings;
        }

        public void PutSelectedStatuses(string[] val)
        {
            // Null is rejected before assignment; an empty array is stored as given.
            _applicationState.SelectedStatuses = val ?? throw new ArgumentNullException(nameof(val));
        }

        public void OpenToleranceSettings()
        {
            var dialogSettings = _dialogSettingsFactory.Create();
            var request = new LaunchDialogRequest(dialogSettings);
            _requestCoordinator.Make(request);
        }

        [ExcludeFromCodeCoverage]
        public void SignIn()
        {
            _riaAuthorization.SignIn();
        }

        protected override void Dispose(bool disposing)
        {
            // Base cleanup runs first. The state subscription and callback are released only on
            // explicit disposal, not from a finalizer.
            base.Dispose(disposing);
            if (disposing)
            {
                _applicationState.PropertyChanged -= ApplicationStateOnPropertyChanged;
                _propertyChangedCallback?.Dispose();
            }
        }
        private async Task<LoadModelResult> GetOverviewModelAsync(CancellationToken cancellationToken = default)
        {
            // A recorded active-model error takes precedence and is returned without asking for
            // the model.
            if (_applicationState.ActiveModelError is not null)
            {
                return new LoadModelResult { Error = _applicationState.ActiveModelError };
            }

            var model = await _applicationState.GetOverviewModel(cancellationToken).ConfigureAwait(false);

            // With no model and no error, the result is a LoadModelResult with neither Model nor
            // Error set.
            return model is not null ? new LoadModelResult { Model = ModelPropsConverter.ConvertToModel(model, null) } : new LoadModelResult();
        }

        private async Task SetOverviewModelIdAsync(string itemId, CancellationToken cancellationToken = default)
        {
            var model = await _applicationState.GetOverviewModel(cancellationToken).ConfigureAwait(false);
            // Nothing changes when itemId already names the overview model. With no overview model
            // the right side is null, so a null itemId also returns here.
            if (itemId == model?.PermanentId.ModelUrn)
            {
                return;
            }

            var models = await _applicationState.GetSelectedModels(cancellationToken).ConfigureAwait(false);
            // Takes the first selected model whose ModelUrn matches. Null entries and a null list
            // are tolerated, and no match leaves the overview model unchanged.
            var selectedId = models?.FirstOrDefault(m => m?.PermanentId?.ModelUrn == itemId);
            if (selectedId is not null)
            {
                _applicationState.SetOverviewModel(selectedId);
            }
        }

        private async Task<IEnumerable<RelatedModelDto>> GetSelectedModelsAsync(CancellationToken cancellationToken = default)
        {
            var selectedModels = await _applicationState.GetSelectedModels(cancellationToken).ConfigureAwait(false);
            // Select is lazy, so each RelatedModelDto is built when the caller enumerates, after
            // GetSelectedModels has returned. A null list makes Select throw
            // ArgumentNullException.
            return selectedModels.Select(p => new RelatedModelDto(p));
        }
    }
}
