/*
 * Holds the add-in's observable session state and raises PropertyChanged for it. Pane visibility,
 * view name, current document, model error and issue-creation status live in fields and notify
 * only on change. Push-pin visibility, filters, statuses, tolerance, view settings, the trial flag
 * and associated models are read from and written through the user data persister, and they notify
 * on every set. The selected-model and overview-model methods combine the persister, the related
 * data cache and the cloud props loader, keyed by model URN.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Bim360.DesktopConnector.Issues;
using Autodesk.Bim360.Revit.Addin.Support.Revit;
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;
using Autodesk.Bim360.Revit.Issues.Addin.Persistence;
using Autodesk.Bim360.Revit.Issues.Addin.Sso;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Extensions;
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision.DTO;

namespace Autodesk.Bim360.Revit.Issues.Addin
{
    /// <summary>
    /// The add-in's state within a session. The user's choices are kept by the user data persister, per the
    /// active model's project and file.
    /// </summary>
    public class ApplicationState : IApplicationState
    {
        private readonly IUserDataPersister _userDataPersister;
        private readonly IRevitSso _sso;
        private readonly IRevitEnvironmentProvider _environmentProvider;
        private readonly IDesktopConnectorFacade _desktopConnector;
        private readonly IRelatedDataCache _relatedDataCache;
        private readonly ICloudPropsLoader _cloudPropsLoader;

        private IssueModelProps _activeModel;
        private ModelError _activeModelError;
        /// <summary>
        /// Both panes start as hidden until a visibility change reports them shown.
        /// </summary>
        private bool _issuesPaneHidden = true;
        private bool _overviewPaneHidden = true;
        private string _viewName;
        private IDocument _currentDocument;
        private CreateIssueStatus _createIssueStatus;

        public ApplicationState(
            IUserDataPersister userDataPersister,
            IRevitSso sso,
            IRevitEnvironmentProvider environmentProvider,
            IDesktopConnectorFacade desktopConnector,
            IRelatedDataCache relatedDataCache,
            ICloudPropsLoader cloudPropsLoader)
        {
            Check.IsNotNull(userDataPersister, nameof(userDataPersister));
            Check.IsNotNull(sso, nameof(sso));
            Check.IsNotNull(environmentProvider, nameof(environmentProvider));
            Check.IsNotNull(desktopConnector, nameof(desktopConnector));
            Check.IsNotNull(relatedDataCache, nameof(relatedDataCache));
            Check.IsNotNull(cloudPropsLoader, nameof(cloudPropsLoader));

            _userDataPersister = userDataPersister;
            _sso = sso;
            _environmentProvider = environmentProvider;
            _desktopConnector = desktopConnector;
            _relatedDataCache = relatedDataCache;
            _cloudPropsLoader = cloudPropsLoader;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public IssueModelProps ActiveModel
        {
            get => _activeModel;
            // Raises PropertyChanged on every set, even for the same model, so listeners rerun
            // each time. The persisted model and project ids become null when the model is
            // cleared, while the persisted model type keeps its last value.
            set
            {
                _activeModel = value;
                _userDataPersister.ActiveModelId = value?.PermanentId?.ModelUrn;
                _userDataPersister.ActiveProjectId = value?.PermanentId?.ProjectId;
                if (value != null)
                {
                    _userDataPersister.ActiveModelType = value.ModelType;
                }

                OnPropertyChanged();
            }
        }

        public ModelError ActiveModelError
        {
            get => _activeModelError;
            set => Set(ref _activeModelError, value);
        }

        public bool IssuesPaneHidden
        {
            get => _issuesPaneHidden;
            set => Set(ref _issuesPaneHidden, value);
        }

        public bool OverviewPaneHidden
        {
            get => _overviewPaneHidden;
            set => Set(ref _overviewPaneHidden, value);
        }

        public bool PushPinsHidden
        {
            // An unset persisted value reads as false, so push pins show by default; the setter
            // notifies on every set.
            get => _userDataPersister.PushpinsHidden ?? false;
            set
            {
                _userDataPersister.PushpinsHidden = value;
                OnPropertyChanged();
            }
        }

        public string ViewName
        {
            get => _viewName;
            set => Set(ref _viewName, value);
        }

        public bool IsLoggedIn => _sso.IsLoggedIn;

        public IDocument CurrentDocument
        {
            get => _currentDocument;
            set => Set(ref _currentDocument, value);
        }

        public string IssueFilters
        {
            get => _userDataPersister.IssueFilters;
            set
            {
                _userDataPersister.IssueFilters = value;
                OnPropertyChanged();
            }
        }

        public bool ShowMcTrial
        {
            // An unset persisted value reads as true.
            get => _userDataPersister.ShowMcTrial ?? true;
            set
            {
                _userDataPersister.ShowMcTrial = value;
                OnPropertyChanged();
            }
        }

        public ToleranceSettings ToleranceSettings
        {
            get => _userDataPersister.ToleranceSettings;
            set
            {
                _userDataPersister.ToleranceSettings = value;
                OnPropertyChanged();
            }
        }

        public string[] SelectedStatuses
        {
            get => _userDataPersister.SelectedStatuses;
            set
            {
                _userDataPersister.SelectedStatuses = value;
                OnPropertyChanged();
            }
        }

        public ViewSettings ViewSettings
        {
            get => _userDataPersister.ViewSettings;
            set
            {
                _userDataPersister.ViewSettings = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Plain auto-property: changing it raises no PropertyChanged.
        /// </summary>
        public DateTimeOffset? LoggedInAt { get; set; }

        /// <summary>
        /// The connector facade is asked on each read; the answer is not cached.
        /// </summary>
        public bool IsDesktopConnectorAvailable => _desktopConnector.IsDesktopConnectorAvailable();

        public CreateIssueStatus CreateIssueStatus
        {
            get => _createIssueStatus;
            set => Set(ref _createIssueStatus, value);
        }

        public bool IsFedRampEnvironment() => _environmentProvider.IsFedRamp;

        /// <summary>
        /// The active model first, then the models associated with it, each loaded once from the cloud.
        /// </summary>
        public async Task<IEnumerable<RelatedModelProps>> GetSelectedModels(CancellationToken cancellationToken = default)
        {
            // The active model is read once, so the list and the URN comparison stay consistent if
            // ActiveModel changes during the awaits below.
            var activeModel = _activeModel;
            var models = new List<RelatedModelProps>();
            // With no active model the result is empty, even when associated models are persisted.
            if (activeModel == null)
            {
                return models;
            }

            models.Add(new RelatedModelProps(activeModel, isSelected: true));
            // Associated ids with a blank URN, and the one equal to the active model's URN, are
            // skipped. Example: persisted [X, A, blank] with active URN A leaves only X to look
            // up.
            var associatedModels = (_userDataPersister.AssociatedModels ?? Enumerable.Empty<PermanentId>())
                .Where(id => !string.IsNullOrWhiteSpace(id?.ModelUrn) && id.ModelUrn != activeModel.PermanentId?.ModelUrn)
                .ToList();

            foreach (var permanentId in associatedModels)
            {
                // A cache hit avoids a cloud call. A miss loads the props, fills a missing region
                // from the active model and caches the result under the same URN. A failure or
                // cancellation in the load propagates, leaving earlier entries cached.
                var model = _relatedDataCache.GetAssociatedModel(permanentId.ModelUrn);
                if (model == null)
                {
                    var props = await _cloudPropsLoader.LoadPropsAsync(permanentId, cancellationToken).ConfigureAwait(false);
                    props.Region ??= activeModel.Region; // associated models are picked in the active model's project
                    model = new RelatedModelProps(props, isSelected: true);
                    _relatedDataCache.SetAssociatedModel(permanentId.ModelUrn, model);
                }

                models.Add(model);
            }

            return models;
        }

        public void SetSelectedModels(IEnumerable<PermanentId> selectedModels)
        {
            // Stores a list copy of the sequence, or null when none is given, and notifies under
            // the name SelectedModels.
            _userDataPersister.AssociatedModels = selectedModels?.ToList();
            OnPropertyChanged("SelectedModels");
        }

        /// <summary>
        /// The model the overview shows for the active model: the one chosen, else the active model.
        /// </summary>
        public Task<IssueModelProps> GetOverviewModel(CancellationToken cancellationToken = default)
        {
            // Overview choices are keyed by the active model's URN; without one there is nothing
            // to look up and the result is null.
            var key = _activeModel?.PermanentId?.ModelUrn;
            if (key == null)
            {
                return Task.FromResult<IssueModelProps>(null);
            }

            // Completes synchronously; the cancellation token is not used.
            return Task.FromResult(_relatedDataCache.GetOverviewModel(key) ?? _activeModel);
        }

        public void SetOverviewModel(IssueModelProps overviewModel)
        {
            // Without an active model URN the choice is dropped and no notification is raised.
            var key = _activeModel?.PermanentId?.ModelUrn;
            if (key == null)
            {
                return;
            }

            _relatedDataCache.SetOverviewModel(key, overviewModel);
            OnPropertyChanged("OverviewModel");
        }

        /// <summary>
        /// Compares with the type's default equality comparer and notifies only on a change:
        /// setting IssuesPaneHidden to true when it is already true raises nothing.
        /// </summary>
        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return;
            }

            field = value;
            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters call this without
        /// arguments.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
