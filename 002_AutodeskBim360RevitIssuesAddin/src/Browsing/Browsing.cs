/*
 * Contracts for the browser panes and their host objects. Each option interface supplies one URI,
 * except view-online, which builds its URI from an initial state. The mode changer and the URI
 * changer both offer picking, creating and issues-pane swaps. The mode changer's issues-pane,
 * new-issue and failure swaps are async and can be cancelled. The URI changer adds a UI
 * dispatcher, a cancellable wait for the issues pane to load, issue selection and setters for the
 * creation result. The host object extends the refreshable host object with push pin callbacks,
 * notifications, create-issue status and creating-mode info.
 */
using Autodesk.Bim360.Revit.Issues.Addin.Helpers;
using Autodesk.Bim360.Revit.Issues.Addin.IssueCreation;
using System;
using System.Threading;
using System.Threading.Tasks;
namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing;

public interface IToleranceSettingsWebBrowserOptions
{
    public string ToleranceSettingsUri { get; }
}

public interface IViewSettingsWebBrowserOptions
{
    public string ViewSettingsUri { get; }
}

public interface IOverviewWebBrowserOptions
{
    public string OverviewUri { get; }
}

public interface IIssuesWebBrowserOptions
{
    public string IssuesUri { get; }
}

public interface IIssuePickingModeWebBrowserOptions
{
    public string IssuePickingModePaneUri { get; }
}

public interface IIssueCreatingModeWebBrowserOptions
{
    string IssueCreatingModePaneUri { get; }
}

public interface IViewOnlineWebBrowserOptions
{
    string GetViewOnlineUri(ViewOnlineInitialState viewState);
}

public interface IIssuesModeChanger
{
    void SwapToPickingMode();
    void SwapToCreatingMode(string placement, string viewName);

    Task SwapToIssuesPane(bool operationCancelled, CancellationToken ct);
    /// <summary>
    /// Carries the new issue id and an error message together, so a created issue can be reported
    /// along with a partial failure.
    /// </summary>
    Task SwapToNewIssue(Guid newIssueId, string partialFailureErrorMessage, CancellationToken ct);
    Task SwapToIssueCreationFailure(string errorMessage, CancellationToken ct);
}

public interface IIssuesUriChanger
{
    IDispatcherAdapter UiDispatcher { get; }

    void SwapToPickingMode();
    void SwapToCreatingMode(string placement, string viewName);
    void SwapToIssuesPane();

    Task WaitForAccIssuesPaneSuccessfullyLoaded(CancellationToken ct);

    void SelectIssue(Guid newIssueId);
    void SetCreationSuccess();
    void SetCreationError(string errorMessage);
    void SetCreateIssueRequestComplete(IssueCreationResult result);
}

public interface IIssuesHostObject : IRiaRefreshableHostObject
{
    Task PushPinClicked(string identifier);
    Task PushpinDrawingComplete(bool pushPinsVisible, bool pushPinsAccurate);

    void Notify(string level, string message);

    string GetCreateIssueStatus();

    void CreateIssueStatusChanged();

    Task CreateIssueRequestComplete(IssueCreationResult status);

    void PaneLoadStarted();

    Task WaitForAccIssuesPaneSuccessfullyLoaded(CancellationToken ct);

    void SetCreatingModeInfo(string placement, string viewName);

    void ClearCreatingModeInfo();
}
