/*
 * Bridges the issues web pane and the add-in. The page calls these methods and passes CefSharp
 * IJavascriptCallback functions; answers go back through those callbacks, or the work is handed to
 * push-pin coordinators, the request coordinator or the background queue. There are two callback
 * styles: one-shot callbacks given to the Get and SignIn methods are invoked once and then
 * disposed, while the Set...Callback methods keep a long-lived callback and dispose the one they
 * replace. Most synchronous entry points run an Async twin through Task.Run and return at once. It
 * also tracks creating-mode info and a pane-loaded event that other code awaits.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Bim360.Revit.Addin.Support.Revit;
using Autodesk.Bim360.Revit.Issues.Addin.Background;
using Autodesk.Bim360.Revit.Issues.Addin.Eventing;
using Autodesk.Bim360.Revit.Issues.Addin.Eventing.GetModels;
using Autodesk.Bim360.Revit.Issues.Addin.Eventing.LaunchDialog;
using Autodesk.Bim360.Revit.Issues.Addin.Eventing.LaunchExternalUrl;
using Autodesk.Bim360.Revit.Issues.Addin.Eventing.LaunchHelp;
using Autodesk.Bim360.Revit.Issues.Addin.Eventing.LaunchInformation;
using Autodesk.Bim360.Revit.Issues.Addin.Extensions;
using Autodesk.Bim360.Revit.Issues.Addin.Helpers;
using Autodesk.Bim360.Revit.Issues.Addin.IssueCreation;
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision.DTO;
using Autodesk.Bim360.Revit.Issues.Addin.PushPins;
using Autodesk.Bim360.Revit.Issues.Addin.UI;
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using Autodesk.Extensions;
using CefSharp;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Nito.AsyncEx;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing;

public class IssuesHostObject : RiaRefreshableHostObject, IIssuesHostObject
{
    private readonly IRiaAuthorization _riaAuthorization;
    private readonly IModelCollectionProvider _modelCollectionProvider;
    private readonly IRequestCoordinator _requestCoordinator;
    private readonly IApplicationState _applicationState;
    private readonly IRevitHelper _revitHelper;
    private readonly IAssociatedModelsDialogSettingsFactory _associatedModelsDialogSettingsFactory;
    private readonly IViewSettingsDialogSettingsFactory _viewSettingsDialogSettingsFactory;
    private readonly IViewOnlineDialogSettingsFactory _viewOnlineDialogSettingsFactory;
    private readonly IScopedRevitEventQueue _scopedRevitEventQueue;
    private readonly IPushPinConverter _pushPinConverter;
    private readonly INewIssueAttributesConverter _newAttributesConverter;
    private readonly IPushPinCoordinator _pushPinCoordinator;
    private readonly IDrawPushPinsSequencer _drawPushPinsSequencer;
    private readonly ISetAllPushPinsCoordinator _setAllPushPinsCoordinator;
    private readonly IBackgroundQueue _backgroundQueue;
    private readonly ILogger _logger;

    /// <summary>
    /// Null until SetCreatingModeInfo runs, and null again after ClearCreatingModeInfo.
    /// </summary>
    private IssueCreatingModeInfoDto _creatingModeInfo;
    /// <summary>
    /// Long-lived callbacks registered by the page. Each setter disposes the old callback before
    /// storing the new one, and Dispose releases them all.
    /// </summary>
    private IJavascriptCallback _pushPinSelectedCallback;
    private IJavascriptCallback _pushPinDrawingCompleteCallback;
    private IJavascriptCallback _notificationCallback;
    private IJavascriptCallback _createIssueStatusChanged;
    private IJavascriptCallback _createIssueRequestCompleteCallback;
    /// <summary>
    /// Starts unset. PaneLoadStarted resets it and AccIssuesPaneLoadCompletedSuccessfully sets it;
    /// once set it stays set, releasing every current and later waiter until the next reset.
    /// </summary>
    private readonly AsyncManualResetEvent _accIssuesPaneLoadCompletedSuccessfullyEvent = new();

    public IssuesHostObject(
        IRiaAuthorization riaAuthorization,
        IModelCollectionProvider modelCollectionProvider,
        IRequestCoordinator requestCoordinator,
        IApplicationState applicationState,
        IRevitHelper revitHelper,
        IAssociatedModelsDialogSettingsFactory associatedModelsDialogSettingsFactory,
        IViewSettingsDialogSettingsFactory viewSettingsDialogSettingsFactory,
        IViewOnlineDialogSettingsFactory viewOnlineDialogSettingsFactory,
        IScopedRevitEventQueue scopedRevitEventQueue,
        IPushPinConverter pushPinConverter,
        INewIssueAttributesConverter newAttributesConverter,
        IPushPinCoordinator pushPinCoordinator,
        IDrawPushPinsSequencer drawPushPinsSequencer,
        ISetAllPushPinsCoordinator setAllPushPinsCoordinator,
        IBackgroundQueue backgroundQueue,
        ILogger logger
        )
    {
        backgroundQueue.IsNotNull(nameof(backgroundQueue));
        _riaAuthorization = riaAuthorization;
        _modelCollectionProvider = modelCollectionProvider;
        _requestCoordinator = requestCoordinator;
        _applicationState = applicationState;
        _revitHelper = revitHelper;
        _associatedModelsDialogSettingsFactory = associatedModelsDialogSettingsFactory;
        _viewSettingsDialogSettingsFactory = viewSettingsDialogSettingsFactory;
        _viewOnlineDialogSettingsFactory = viewOnlineDialogSettingsFactory;
        _scopedRevitEventQueue = scopedRevitEventQueue;
        _pushPinConverter = pushPinConverter;
        _newAttributesConverter = newAttributesConverter;
        _pushPinCoordinator = pushPinCoordinator;
        _drawPushPinsSequencer = drawPushPinsSequencer;
        _setAllPushPinsCoordinator = setAllPushPinsCoordinator;
        _backgroundQueue = backgroundQueue;
        _logger = logger;

        // Subscribed here and detached in Dispose; without the detach, application state would
        // keep calling into a disposed host.
        _applicationState.PropertyChanged += ApplicationStatePropertyChanged;
    }

    /// <summary>
    /// Only CreateIssueStatus changes reach the page; every other property change is ignored.
    /// </summary>
    private void ApplicationStatePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(IApplicationState.CreateIssueStatus))
        {
            CreateIssueStatusChanged();
        }
    }

#region Push Pins
    /// <summary>
    /// Parses the JSON and stores the pin through AddOrUpdate. The redraw is triggered after the
    /// store so the drawing includes the change.
    /// </summary>
    public void AddPushPin(string pushPinData)
    {
        var pushPin = _pushPinConverter.PushPinFromJson(pushPinData);
        _pushPinCoordinator.AddOrUpdate(pushPin);
        _drawPushPinsSequencer.TriggerPushPinDrawing();
    }

    /// <summary>
    /// Updating reuses AddPushPin; the coordinator's AddOrUpdate call serves both new and existing
    /// pins.
    /// </summary>
    public void UpdatePushPin(string pushPinData)
    {
        AddPushPin(pushPinData);
    }

    [ExcludeFromCodeCoverage]
    public void SetAllPushPins(string[] fullPushPinDataArray, string[] partialPushPinDataArray)
    {
        // Returns at once; the arrays are passed to SetAllPushPinsAsync on the thread pool, and
        // the caller does not wait for the outcome.
        Task.Run(async () =>
        {
            await SetAllPushPinsAsync(fullPushPinDataArray, partialPushPinDataArray).ConfigureAwait(continueOnCapturedContext: false);
        });
    }

    public async Task SetAllPushPinsAsync(string[] fullPushPinDataArray, string[] partialPushPinDataArray)
    {
        // A null array from the page is treated as empty, so the coordinator never receives null.
        fullPushPinDataArray ??= Array.Empty<string>();
        partialPushPinDataArray ??= Array.Empty<string>();
        await _setAllPushPinsCoordinator.SetAllPushPinsAsync(fullPushPinDataArray, partialPushPinDataArray)
            .ConfigureAwait(continueOnCapturedContext: false);
    }

    public void ClearPushPins()
    {
        // Resets the coordinator's pins, then triggers a redraw so the view reflects the emptied
        // set.
        _pushPinCoordinator.Reset();
        _drawPushPinsSequencer.TriggerPushPinDrawing();
    }

    public void TogglePushpins(bool visible)
    {
        // Stored inverted: visible false sets PushPinsHidden to true, and the redraw then applies
        // the new state.
        _applicationState.PushPinsHidden = !visible;
        _drawPushPinsSequencer.TriggerPushPinDrawing();
    }

    public void SetPushPinSelectedCallback(IJavascriptCallback callback)
    {
        // Disposing first means only the latest callback is held; passing null disposes the old
        // one and leaves none registered.
        _pushPinSelectedCallback?.Dispose();
        _pushPinSelectedCallback = callback;
    }

    public void SetPushPinDrawingCompleteCallback(IJavascriptCallback callback)
    {
        _pushPinDrawingCompleteCallback?.Dispose();
        _pushPinDrawingCompleteCallback = callback;
    }

    /// <summary>
    /// Runs on the thread pool and invokes the callback only when one is registered and CanExecute
    /// is true; otherwise the task completes without doing anything.
    /// </summary>
    public Task PushpinDrawingComplete(bool pushPinsVisible, bool pushPinsAccurate)
    {
        return Task.Run(async () =>
        {
            if (_pushPinDrawingCompleteCallback?.CanExecute == true)
            {
                await _pushPinDrawingCompleteCallback.ExecuteAsync(pushPinsVisible, pushPinsAccurate).ConfigureAwait(continueOnCapturedContext: false);
            }
        });
    }

    /// <summary>
    /// Forwards the clicked pin's identifier to the pin-selected callback, with the same
    /// registered-and-executable check.
    /// </summary>
    public Task PushPinClicked(string identifier)
    {
        return Task.Run(async () =>
        {
            if (_pushPinSelectedCallback?.CanExecute == true)
            {
                await _pushPinSelectedCallback.ExecuteAsync(identifier).ConfigureAwait(continueOnCapturedContext: false);
            }
        });
    }
#endregion Push Pins

#region Model
    [ExcludeFromCodeCoverage]
    public void GetActiveModel(IJavascriptCallback callback)
    {
        if (callback == null)
        {
            throw new ArgumentNullException(nameof(callback));
        }

        // The null check above throws on the caller's thread; past it, the method returns before
        // the callback runs.
        Task.Run(async () =>
        {
            await GetActiveModelAsync(callback).ConfigureAwait(continueOnCapturedContext: false);
        });
    }

    public async Task GetActiveModelAsync(IJavascriptCallback callback)
    {
        if (callback == null)
        {
            throw new ArgumentNullException(nameof(callback));
        }

        // A callback that can no longer execute is skipped without being invoked.
        if (!callback.CanExecute)
        {
            return;
        }

        // One-shot: the callback is disposed after its single invocation, once ExecuteAsync has
        // completed.
        using (callback)
        {
            var activeModel = _applicationState.ActiveModel;
            // With no active model the page gets the empty JSON object {} and never null;
            // otherwise it gets the model wrapped in ModelDto and serialized.
            var activeModelDto = activeModel == null ? "{}" : new ModelDto(activeModel).ToJson();
            await callback.ExecuteAsync(activeModelDto).ConfigureAwait(continueOnCapturedContext: false);
        }
    }
#endregion Model

#region Create Issue
    public string GetCreateIssueStatus()
    {
        // Hands the page the current status in its string form.
        return _applicationState.CreateIssueStatus.ToString();
    }

    public void CreateIssue(string newIssueAttributesData)
    {
        // Parsing happens before queuing, so the background work receives only already-converted
        // attributes.
        AccNewIssueAttributes newIssueAttributes = _newAttributesConverter.NewIssueAttributesFromJson(newIssueAttributesData);
        _backgroundQueue.AddScoped(async (lsp ,lct) =>
        {
            // The sequencer is resolved from the provider given to the delegate when it runs, and
            // the delegate's token is passed through to issue creation.
            IIssueCreationSequencer lcs = lsp.GetRequiredService<IIssueCreationSequencer>();
            await lcs.CreateIssueFromUserInput(newIssueAttributes, lct).ConfigureAwait(continueOnCapturedContext: false);
        });
    }

    [ExcludeFromCodeCoverage]
    public void SetCreateIssueStatusChangedCallback(IJavascriptCallback callback)
    {
        _createIssueStatusChanged?.Dispose();
        _createIssueStatusChanged = callback;
    }

    [ExcludeFromCodeCoverage]
    public void CreateIssueStatusChanged()
    {
        // Sends no arguments; the page can read the current value through GetCreateIssueStatus.
        // Returns before the callback runs.
        Task.Run(async () =>
        {
            if (_createIssueStatusChanged != null && _createIssueStatusChanged.CanExecute)
            {
                await _createIssueStatusChanged.ExecuteAsync().ConfigureAwait(continueOnCapturedContext: false);
            }
        });
    }

    public void SetCreateIssueRequestCompleteCallback(IJavascriptCallback callback)
    {
        _createIssueRequestCompleteCallback?.Dispose();
        _createIssueRequestCompleteCallback = callback;
    }
    /// <summary>
    /// Sends the result's string form to the request-complete callback, if one is registered and
    /// can execute.
    /// </summary>
    public Task CreateIssueRequestComplete(IssueCreationResult status)
    {
        return Task.Run(async () =>
        {
            if (_createIssueRequestCompleteCallback != null && _createIssueRequestCompleteCallback.CanExecute)
            {
                await _createIssueRequestCompleteCallback.ExecuteAsync(status.ToString()).ConfigureAwait(continueOnCapturedContext: false);
            }
        });
    }
#endregion Create Issue

#region Filters
    [ExcludeFromCodeCoverage]
    public void GetFilters(IJavascriptCallback callback)
    {
        if (callback == null)
        {
            throw new ArgumentNullException(nameof(callback));
        }

        // Returns before the callback runs; GetFiltersAsync does the work on the thread pool.
        Task.Run(async () =>
        {
            await GetFiltersAsync(callback).ConfigureAwait(continueOnCapturedContext: false);
        });
    }

    public async Task GetFiltersAsync(IJavascriptCallback callback)
    {
        if (callback == null)
        {
            throw new ArgumentNullException(nameof(callback));
        }

        if (!callback.CanExecute)
        {
            return;
        }

        using (callback)
        {
            var issueFilters = _applicationState.IssueFilters;
            // Null or empty filters become {}, so the page always receives a JSON object.
            if (string.IsNullOrEmpty(issueFilters))
            {
                issueFilters = "{}";
            }
            await callback.ExecuteAsync(issueFilters).ConfigureAwait(continueOnCapturedContext: false);
        }
    }

    /// <summary>
    /// Stored exactly as given, with no parsing; GetFiltersAsync returns it unchanged unless it is
    /// null or empty.
    /// </summary>
    public void SetFilters(string issueFilters)
    {
        _applicationState.IssueFilters = issueFilters;
    }
#endregion Filters

#region SignInWorkflow
    [ExcludeFromCodeCoverage]
    public void GetIsEntitled(IJavascriptCallback callback)
    {
        if (callback == null)
        {
            throw new ArgumentNullException(nameof(callback));
        }

        Task.Run(async () =>
        {
            await GetIsEntitledAsync(callback).ConfigureAwait(continueOnCapturedContext: false);
        });
    }

    public async Task GetIsEntitledAsync(IJavascriptCallback callback)
    {
        if (callback == null)
        {
            throw new ArgumentNullException(nameof(callback));
        }

        if (!callback.CanExecute)
        {
            return;
        }

        using (callback)
        {
            // The entitlement check is synchronous; only the callback invocation is awaited.
            bool isEntitled = _riaAuthorization.GetIsEntitled();
            await callback.ExecuteAsync(isEntitled).ConfigureAwait(continueOnCapturedContext: false);
        }
    }

    [ExcludeFromCodeCoverage]
    public void GetIsLoggedIn(IJavascriptCallback callback)
    {
        if (callback == null)
        {
            throw new ArgumentNullException(nameof(callback));
        }

        Task.Run(async () =>
        {
            await GetIsLoggedInAsync(callback).ConfigureAwait(continueOnCapturedContext: false);
        });
    }

    public async Task GetIsLoggedInAsync(IJavascriptCallback callback)
    {
        if (callback == null)
        {
            throw new ArgumentNullException(nameof(callback));
        }

        if (!callback.CanExecute)
        {
            return;
        }

        using (callback)
        {
            // Same one-shot pattern as GetIsEntitledAsync, reporting the sign-in state instead.
            bool isLoggedIn = _riaAuthorization.GetIsLoggedIn();
            await callback.ExecuteAsync(isLoggedIn).ConfigureAwait(continueOnCapturedContext: false);
        }
    }

    [ExcludeFromCodeCoverage]
    public void GetOAuth2Token(IJavascriptCallback callback) => _riaAuthorization.GetToken(callback);

    [ExcludeFromCodeCoverage]
    public void SignIn(IJavascriptCallback callback)
    {
        if (callback == null)
        {
            throw new ArgumentNullException(nameof(callback));
        }

        Task.Run(async () =>
        {
            await SignInAsync(callback).ConfigureAwait(continueOnCapturedContext: false);
        });
    }

    public async Task SignInAsync(IJavascriptCallback callback)
    {
        if (callback == null)
        {
            throw new ArgumentNullException(nameof(callback));
        }

        if (!callback.CanExecute)
        {
            return;
        }

        using (callback)
        {
            // SignIn runs synchronously on the pool thread, and its result goes to the callback as
            // returned.
            var result = _riaAuthorization.SignIn();
            await callback.ExecuteAsync(result).ConfigureAwait(continueOnCapturedContext: false);
        }
    }
#endregion SignInWorkflow

#region Requests
    /// <summary>
    /// The callback is handed to the request rather than invoked here, together with the model
    /// provider and application state the request reads from.
    /// </summary>
    public void GetModels(IJavascriptCallback callback)
    {
        // fire-and-forget: GetModelsRequest.Execute will call the JS callback with the result
        _requestCoordinator
            .Make(new GetModelsRequest(callback, _modelCollectionProvider, _applicationState));
    }
#endregion Requests

#region Settings
    public bool GetShowMcTrial()
    {
        return _applicationState.ShowMcTrial;
    }
#endregion Settings

#region Notifications
    public void SetNotificationCallback(IJavascriptCallback callback)
    {
        _notificationCallback?.Dispose();
        _notificationCallback = callback;
    }

    public void Notify(string level, string message)
    {
        // Returns at once; NotifyAsync runs on the thread pool and does nothing when no executable
        // callback is registered.
        Task.Run(async () =>
        {
            await NotifyAsync(level, message).ConfigureAwait(continueOnCapturedContext: false);
        });
    }

    public async Task NotifyAsync(string level, string message)
    {
        if (_notificationCallback != null && _notificationCallback.CanExecute)
        {
            await _notificationCallback.ExecuteAsync(level, message).ConfigureAwait(continueOnCapturedContext: false);
        }
    }
#endregion Notifications

#region OpenClose
    public void LaunchBrowser(string url, bool sign)
    {
        // fire-and-forget: LaunchExternalUrlRequest.Execute will start the URL
        _requestCoordinator.Make(new LaunchExternalUrlRequest(url, sign));
        _revitHelper.PokeRevit();
    }

    /// <summary>
    /// A null helpId is passed through to the request as is.
    /// </summary>
    public void LaunchHelp(string helpId = null)
    {
        // fire-and-forget: LaunchHelpRequest.Execute will start the help URL
        _requestCoordinator.Make(new LaunchHelpRequest(helpId));
    }

    public void LaunchInformation()
    {
        // fire-and-forget: LaunchInformationRequest.Execute will show the UI element
        _requestCoordinator.Make(new LaunchInformationRequest());
    }

    /// <summary>
    /// Builds fresh dialog settings on every call and queues a dialog-launch request. AddModels and
    /// LaunchViewOnline follow the same pattern with other settings factories.
    /// </summary>
    public void LaunchViewSettings()
    {
        var dialogSettings = _viewSettingsDialogSettingsFactory.Create();
        var request = new LaunchDialogRequest(dialogSettings);

        // fire-and-forget: LaunchDialogRequest.Execute will show the dialog
        _requestCoordinator.Make(request);
    }

    public void AddModels()
    {
        var dialogSettings = _associatedModelsDialogSettingsFactory.Create();
        var request = new LaunchDialogRequest(dialogSettings);

        // fire-and-forget: LaunchDialogRequest.Execute will show the dialog
        _requestCoordinator.Make(request);
    }

    /// <summary>
    /// The initial state goes to the settings factory, so the dialog settings are built from it.
    /// </summary>
    public void LaunchViewOnline(ViewOnlineInitialState viewOnlineInitialState)
    {
        var dialogSettings = _viewOnlineDialogSettingsFactory.Create(viewOnlineInitialState);
        var request = new LaunchDialogRequest(dialogSettings);

        // fire-and-forget: LaunchDialogRequest.Execute will show the dialog
        _requestCoordinator.Make(request);
    }
#endregion OpenClose

#region ModeChange
    /// <summary>
    /// Validation happens in the DTO constructor: a blank placement or view name throws before
    /// assignment and leaves any earlier info in place, e.g. ("", "Level 1") throws and the old
    /// value stays.
    /// </summary>
    public void SetCreatingModeInfo(string placement, string viewName)
    {
        _creatingModeInfo = new IssueCreatingModeInfoDto(placement, viewName);
    }

    public void ClearCreatingModeInfo()
    {
        _creatingModeInfo = null;
    }

    /// <summary>
    /// Returns null when no info has been set or it has been cleared.
    /// </summary>
    public IssueCreatingModeInfoDto GetCreatingModeInfo()
    {
        return _creatingModeInfo;
    }
#endregion ModeChange

#region IRefreshable
    protected override void Dispose(bool disposing)
    {
        // Base disposal runs first; the remaining steps run only when disposing is true.
        base.Dispose(disposing);

        if (disposing)
        {
            _pushPinSelectedCallback?.Dispose();
            _pushPinDrawingCompleteCallback?.Dispose();
            _notificationCallback?.Dispose();
            _createIssueStatusChanged?.Dispose();
            _createIssueRequestCompleteCallback?.Dispose();
            // Detaching the handler stops application state from forwarding status changes to a
            // disposed host.
            _applicationState.PropertyChanged -= ApplicationStatePropertyChanged;
        }
    }
#endregion IRefreshable

#region Environment
    public bool IsFedRampEnvironment() => _applicationState.IsFedRampEnvironment();
#endregion Environment

#region Sync from JS
    public void PaneLoadStarted()
    {
        // Resetting makes later waits block until this load reports success, so a success from an
        // earlier load cannot release them.
        _accIssuesPaneLoadCompletedSuccessfullyEvent.Reset();
    }

    public void AccIssuesPaneLoadCompletedSuccessfully()
    {
        _accIssuesPaneLoadCompletedSuccessfullyEvent.Set();
    }

    public async Task WaitForAccIssuesPaneSuccessfullyLoaded(CancellationToken ct)
    {
        // Completes at once if the event is already set; otherwise it waits until the event is set
        // or ct is cancelled.
        await _accIssuesPaneLoadCompletedSuccessfullyEvent.WaitAsync(ct).ConfigureAwait(continueOnCapturedContext: false);
    }
#endregion Sync from JS
}
