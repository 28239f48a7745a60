/*
 * Connects the add-in to the host application's lifecycle. OnStartup configures the UI, registers
 * the temporary graphics handler and subscribes to sign-in, state-change and host events;
 * OnShutdown undoes these and then blocks until the background queue completes. The event handlers
 * keep the shared application state in step with the active document, view and panes. They post a
 * change-active-model event when the document changes or the user signs in, and they restart
 * push-pin drawing and issue-creation status updates. Every dependency wrapped in a Func is
 * resolved by calling it at each use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using Autodesk.Bim360.Revit.Addin.Support.Revit;
using Autodesk.Bim360.Revit.Addin.Support.Revit.Mocking;
using Autodesk.Bim360.Revit.Issues.Addin.Background;
using Autodesk.Bim360.Revit.Issues.Addin.Eventing;
using Autodesk.Bim360.Revit.Issues.Addin.Eventing.ChangeActiveModel;
using Autodesk.Bim360.Revit.Issues.Addin.Helpers;
using Autodesk.Bim360.Revit.Issues.Addin.IssueCreation;
using Autodesk.Bim360.Revit.Issues.Addin.PushPins;
using Autodesk.Bim360.Revit.Issues.Addin.Sso;
using Autodesk.Bim360.Revit.Issues.Addin.UI;
using Autodesk.Bim360.Revit.Issues.Shared.Extensions;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Events;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Bim360.RevitAPIUI.Adapters.Events;
using Autodesk.Extensions;
using Microsoft.Extensions.Logging;

namespace Autodesk.Bim360.Revit.Issues.Addin
{
    /// <summary>
    /// The add-in's application: configures the host's user interface, follows the host's events (idling, view
    /// activation, documents, panes, sign-in) and drives the active model, the push pins and the issue-creation
    /// status from them.
    /// </summary>
    public sealed class ApplicationAdapter : IApplication
    {
        /// <summary>
        /// Each Func dependency is called at each use, so its instance is fetched when needed
        /// rather than at construction; whether repeated calls return the same object is up to the
        /// delegate.
        /// </summary>
        private readonly Func<IRevitUiConfigurator> _revitUiConfigurator;
        private readonly Func<IRequestCoordinator> _requestCoordinator;
        private readonly Func<IIssuesPane> _issuesPane;
        private readonly Func<IOverviewPane> _overviewPane;
        private readonly Func<IApplicationState> _applicationState;
        private readonly Func<IBackgroundQueue> _backgroundQueue;
        private readonly Func<ITemporaryGraphicsHandler> _temporaryGraphicsHandler;
        private readonly Func<IBackgroundPerDocumentUpdater> _backgroundPerDocumentUpdater;
        private readonly Func<ILogger> _logger;
        private readonly IDispatcherProvider _dispatcherProvider;
        private readonly IUIApplicationProviderInitializer _uiApplicationProviderInitializer;
        private readonly IScopedRevitEventQueue _scopedRevitEventQueue;
        private readonly IDrawPushPinsSequencer _drawPushPinsSequencer;
        private readonly ICreateIssueStatusUpdateBackgroundQueuer _createIssueStatusUpdateBackgroundQueuer;
        private readonly ITemporaryGraphicsFactory _temporaryGraphicsFactory;
        private readonly IRevitSso _sso;
        private readonly IDateTimeOffset _dateTimeOffset;
        /// <summary>
        /// Documents whose DocumentClosing event this adapter has subscribed to; the set keeps one
        /// subscription per document and lets OnShutdown detach every remaining handler.
        /// </summary>
        private readonly HashSet<IDocument> _followedDocuments = new();

        public ApplicationAdapter(
            Func<IRevitUiConfigurator> revitUiConfigurator,
            Func<IRequestCoordinator> requestCoordinator,
            Func<IIssuesPane> issuesPane,
            Func<IOverviewPane> overviewPane,
            Func<IApplicationState> applicationState,
            Func<IBackgroundQueue> backgroundQueue,
            Func<ITemporaryGraphicsHandler> temporaryGraphicsHandler,
            Func<IBackgroundPerDocumentUpdater> backgroundPerDocumentUpdater,
            Func<ILogger> logger,
            IDispatcherProvider dispatcherProvider,
            IUIApplicationProviderInitializer uiApplicationProviderInitializer,
            IScopedRevitEventQueue scopedRevitEventQueue,
            IDrawPushPinsSequencer drawPushPinsSequencer,
            ICreateIssueStatusUpdateBackgroundQueuer createIssueStatusUpdateBackgroundQueuer,
            ITemporaryGraphicsFactory temporaryGraphicsFactory,
            IRevitSso sso,
            IDateTimeOffset dateTimeOffset)
        {
            // Each dependency is checked here, so the Func delegates themselves are non-null,
            // though what they return is never checked.
            Check.IsNotNull(revitUiConfigurator, nameof(revitUiConfigurator));
            Check.IsNotNull(requestCoordinator, nameof(requestCoordinator));
            Check.IsNotNull(issuesPane, nameof(issuesPane));
            Check.IsNotNull(overviewPane, nameof(overviewPane));
            Check.IsNotNull(applicationState, nameof(applicationState));
            Check.IsNotNull(backgroundQueue, nameof(backgroundQueue));
            Check.IsNotNull(temporaryGraphicsHandler, nameof(temporaryGraphicsHandler));
            Check.IsNotNull(backgroundPerDocumentUpdater, nameof(backgroundPerDocumentUpdater));
            Check.IsNotNull(logger, nameof(logger));
            Check.IsNotNull(dispatcherProvider, nameof(dispatcherProvider));
            Check.IsNotNull(uiApplicationProviderInitializer, nameof(uiApplicationProviderInitializer));
            Check.IsNotNull(scopedRevitEventQueue, nameof(scopedRevitEventQueue));
            Check.IsNotNull(drawPushPinsSequencer, nameof(drawPushPinsSequencer));
            Check.IsNotNull(createIssueStatusUpdateBackgroundQueuer, nameof(createIssueStatusUpdateBackgroundQueuer));
            Check.IsNotNull(temporaryGraphicsFactory, nameof(temporaryGraphicsFactory));
            Check.IsNotNull(sso, nameof(sso));
            Check.IsNotNull(dateTimeOffset, nameof(dateTimeOffset));

            _revitUiConfigurator = revitUiConfigurator;
            _requestCoordinator = requestCoordinator;
            _issuesPane = issuesPane;
            _overviewPane = overviewPane;
            _applicationState = applicationState;
            _backgroundQueue = backgroundQueue;
            _temporaryGraphicsHandler = temporaryGraphicsHandler;
            _backgroundPerDocumentUpdater = backgroundPerDocumentUpdater;
            _logger = logger;
            _dispatcherProvider = dispatcherProvider;
            _uiApplicationProviderInitializer = uiApplicationProviderInitializer;
            _scopedRevitEventQueue = scopedRevitEventQueue;
            _drawPushPinsSequencer = drawPushPinsSequencer;
            _createIssueStatusUpdateBackgroundQueuer = createIssueStatusUpdateBackgroundQueuer;
            _temporaryGraphicsFactory = temporaryGraphicsFactory;
            _sso = sso;
            _dateTimeOffset = dateTimeOffset;
        }

        /// <summary>
        /// Calls the state factory on every read; some handlers copy the result to a local before
        /// using it several times.
        /// </summary>
        public IApplicationState State => _applicationState();

        public Result OnStartup(IUIControlledApplication application)
        {
            Check.IsNotNull(application, nameof(application));

            // start-up runs on the host's UI thread
            _dispatcherProvider.Initialize();
            _revitUiConfigurator().Configure();

            // The temporary graphics handler is registered as a server and then made active
            // alongside the servers already active.
            var handlerService = _temporaryGraphicsFactory.CreateHandlerService();
            var handler = _temporaryGraphicsHandler();
            handlerService.AddServer(handler);
            // Append then Distinct adds the handler's id once. With active ids [A] and handler id
            // B the result is [A, B]; if B is already active, [A, B, B] collapses back to [A, B].
            handlerService.SetActiveServers(handlerService.GetActiveServerIds().Append(handler.GetServerId()).Distinct().ToList());

            // A session already signed in at start-up gets its sign-in time here, because
            // OnLoggedIn only sees sign-ins after the subscription below.
            if (_sso.IsLoggedIn)
            {
                State.LoggedInAt = _dateTimeOffset.UtcNow;
            }

            State.PropertyChanged += OnStatePropertyChanged;
            _sso.LoggedIn += OnLoggedIn;
            _sso.LoggingOut += OnLoggingOut;
            application.Idling += OnIdling;
            application.ViewActivated += OnViewActivated;
            application.DockableFrameVisibilityChanged += OnDockableFrameVisibilityChanged;
            // Only DocumentOpened is subscribed at application level; DocumentClosing is
            // subscribed per document in OnDocumentOpened.
            application.ControlledApplication.DocumentOpened += OnDocumentOpened;

            _logger().LogInformation("RIA: started");
            return Result.Succeeded;
        }

        public Result OnShutdown(IUIControlledApplication uiControlledApplication)
        {
            Check.IsNotNull(uiControlledApplication, nameof(uiControlledApplication));

            uiControlledApplication.Idling -= OnIdling;
            uiControlledApplication.ViewActivated -= OnViewActivated;
            uiControlledApplication.DockableFrameVisibilityChanged -= OnDockableFrameVisibilityChanged;
            uiControlledApplication.ControlledApplication.DocumentOpened -= OnDocumentOpened;
            _sso.LoggedIn -= OnLoggedIn;
            _sso.LoggingOut -= OnLoggingOut;
            State.PropertyChanged -= OnStatePropertyChanged;
            // Detaches the closing handler from every document still followed, since
            // OnDocumentClosing only removes documents that actually closed.
            foreach (var document in _followedDocuments)
            {
                document.DocumentClosing -= OnDocumentClosing;
            }

            _followedDocuments.Clear();

            // The handler's id is dropped from the active servers before the server itself is
            // removed.
            var handlerService = _temporaryGraphicsFactory.CreateHandlerService();
            var serverId = _temporaryGraphicsHandler().GetServerId();
            handlerService.SetActiveServers(handlerService.GetActiveServerIds().Where(id => id != serverId).ToList());
            handlerService.RemoveServer(serverId);

            // Blocks the calling thread until the queued background work completes;
            // GetAwaiter().GetResult() rethrows a failure as its original exception rather than an
            // AggregateException.
            _backgroundQueue().Complete().GetAwaiter().GetResult();
            _logger().LogInformation("RIA: shut down");

            return Result.Succeeded;
        }

        /// <summary>
        /// Disposes only the status-update queuer; event subscriptions are released by OnShutdown,
        /// not here.
        /// </summary>
        public void Dispose()
        {
            _createIssueStatusUpdateBackgroundQueuer.Dispose();
        }

        /// <summary>
        /// Runs on each host idle. Events from a sender that is not a UI application are ignored;
        /// otherwise the UI application is handed to its provider before the request coordinator
        /// runs with it.
        /// </summary>
        private void OnIdling(object sender, IIdlingEventArgs e)
        {
            if (sender is not IUIApplication uiApplication)
            {
                return;
            }

            _uiApplicationProviderInitializer.Initialize(uiApplication);
            _requestCoordinator().Execute(uiApplication);
        }

        private void OnDocumentOpened(object sender, IDocumentOpenedEventArgs e)
        {
            // HashSet.Add returns false for a document already followed, so a second open event
            // for the same document does not attach the closing handler twice.
            if (e.Document != null && _followedDocuments.Add(e.Document))
            {
                e.Document.DocumentClosing += OnDocumentClosing;
            }
        }

        private void OnDocumentClosing(object sender, IDocumentClosingEventArgs e)
        {
            if (sender is not IDocument document)
            {
                return;
            }

            // The handler detaches itself and forgets the document, so OnShutdown only
            // unsubscribes documents that are still open.
            document.DocumentClosing -= OnDocumentClosing;
            _followedDocuments.Remove(document);

            var state = State;
            // When the closing document is the current one, CurrentDocument is cleared before
            // ActiveModel. The PropertyChanged raised by the ActiveModel setter then finds no
            // current document, so no status update starts for the closing view, and push pins are
            // redrawn without it.
            if (ReferenceEquals(state.CurrentDocument, document))
            {
                state.CurrentDocument = null;
                state.ActiveModelError = null;
                state.ActiveModel = null;
                _drawPushPinsSequencer.TriggerPushPinDrawing();
            }
        }

        /// <summary>
        /// ViewName follows every activation and becomes null when there is no view. A document
        /// that differs by reference from the current one becomes current and posts a
        /// change-active-model event. The status update runs only for views with a unique id, and
        /// push pins are redrawn on every activation.
        /// </summary>
        private void OnViewActivated(object sender, IViewActivatedEventArgs e)
        {
            var state = State;
            var view = e.CurrentActiveView;
            state.ViewName = view?.Name;

            if (e.Document != null && !ReferenceEquals(state.CurrentDocument, e.Document))
            {
                state.CurrentDocument = e.Document;
                _scopedRevitEventQueue.Post<ChangeActiveModelRevitEvent>(CancellationToken.None);
            }

            if (view?.UniqueId != null)
            {
                _createIssueStatusUpdateBackgroundQueuer.StartUpdate(view.UniqueId, view is IView3D);
            }

            _drawPushPinsSequencer.TriggerPushPinDrawing();
        }

        /// <summary>
        /// Only the issues pane redraws push pins when its visibility changes. The overview pane
        /// just records its hidden flag and loads on first show, and any other pane id is ignored.
        /// </summary>
        private void OnDockableFrameVisibilityChanged(object sender, IDockableFrameVisibilityChangedEventArgs e)
        {
            var issuesPane = _issuesPane();
            var overviewPane = _overviewPane();
            if (IsPane(issuesPane, e.PaneId))
            {
                State.IssuesPaneHidden = !e.DockableFrameShown;
                LoadOnFirstShow(issuesPane, e.DockableFrameShown);
                _drawPushPinsSequencer.TriggerPushPinDrawing();
            }
            else if (IsPane(overviewPane, e.PaneId))
            {
                State.OverviewPaneHidden = !e.DockableFrameShown;
                LoadOnFirstShow(overviewPane, e.DockableFrameShown);
            }
        }

        /// <summary>
        /// Reacts only to ActiveModel changes, and first restarts the issue-creation status for the
        /// current document's active view. The background update and push-pin redraw need a model
        /// with a permanent id, a non-blank version id, and account and project ids that parse as
        /// Guids after StripForgePrefix. Otherwise the handler returns after the status step, so a
        /// cleared (null) model redraws no push pins here.
        /// </summary>
        private void OnStatePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(IApplicationState.ActiveModel))
            {
                return;
            }

            var model = State.ActiveModel;
            if (State.CurrentDocument?.ActiveView is { UniqueId: not null } view)
            {
                _createIssueStatusUpdateBackgroundQueuer.StartUpdate(view.UniqueId, view is IView3D);
            }

            if (model?.PermanentId == null || string.IsNullOrWhiteSpace(model.VersionId)
                || !Guid.TryParse(model.PermanentId.AccountId?.StripForgePrefix(), out var accountId)
                || !Guid.TryParse(model.PermanentId.ProjectId?.StripForgePrefix(), out var projectId))
            {
                return;
            }

            // The background update gets one entry: the model's file name paired with its version
            // id.
            _backgroundPerDocumentUpdater().StartBackgroundUpdate(accountId, projectId, new[] { (model.FileName, model.VersionId) });
            _drawPushPinsSequencer.TriggerPushPinDrawing();
        }

        /// <summary>
        /// Records the sign-in time, posts an event to work out the active model again, and reloads
        /// the panes already loaded.
        /// </summary>
        private void OnLoggedIn(object sender, EventArgs e)
        {
            State.LoggedInAt = _dateTimeOffset.UtcNow;
            _scopedRevitEventQueue.Post<ChangeActiveModelRevitEvent>(CancellationToken.None);
            ReloadShownPanes();
        }

        /// <summary>
        /// Clears the sign-in time, the error and the active model; clearing ActiveModel raises
        /// PropertyChanged, whose handler stops early for a null model.
        /// </summary>
        private void OnLoggingOut(object sender, EventArgs e)
        {
            var state = State;
            state.LoggedInAt = null;
            state.ActiveModelError = null;
            state.ActiveModel = null;
            ReloadShownPanes();
        }

        /// <summary>
        /// Reloads every pane that has been loaded once, visible or not; a pane never loaded is
        /// left for LoadOnFirstShow.
        /// </summary>
        private void ReloadShownPanes()
        {
            foreach (IRiaDockablePane pane in new IRiaDockablePane[] { _issuesPane(), _overviewPane() })
            {
                if (pane.HasBeenLoaded)
                {
                    pane.Reload();
                }
            }
        }

        /// <summary>
        /// A null pane id matches no pane; panes are matched by Guid, not by reference.
        /// </summary>
        private static bool IsPane(IRiaDockablePane pane, IDockablePaneId paneId) => paneId != null && pane.Id.Guid == paneId.Guid;

        /// <summary>
        /// Loads a pane the first time it is shown; hiding it never unloads it, and later shows do
        /// not load it again.
        /// </summary>
        private static void LoadOnFirstShow(IRiaDockablePane pane, bool shown)
        {
            if (shown && !pane.HasBeenLoaded)
            {
                pane.Load();
            }
        }
    }
}
