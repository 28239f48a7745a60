/*
 * Switches the issues browser between picking, creating and issues-pane modes, always through the
 * URI changer's UI dispatcher. Picking and creating swaps are queued and not awaited. The
 * issue-pane swaps await the dispatch, then, except on a non-cancelled return, wait for the pane
 * to report a successful load before sending it the creation result.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Bim360.Revit.Issues.Addin.IssueCreation;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing;

public class IssuesModeChanger : IIssuesModeChanger
{
    private readonly IIssuesUriChanger _uriChanger;

    public IssuesModeChanger(IIssuesUriChanger uriChanger)
    {
        _uriChanger = uriChanger;
    }

    public void SwapToPickingMode()
    {
        // Fire-and-forget: the task is discarded, so the caller does not wait for the swap to run.
        _ = _uriChanger.UiDispatcher.BeginInvoke(() =>
        {
            _uriChanger.SwapToPickingMode();
        });
    }

    public void SwapToCreatingMode(string placement, string viewName)
    {
        _ = _uriChanger.UiDispatcher.BeginInvoke(() =>
        {
            _uriChanger.SwapToCreatingMode(placement, viewName);
        });
    }

    public async Task SwapToIssuesPane(bool operationCancelled, CancellationToken ct)
    {
        await SwapToIssuesPaneInternal().ConfigureAwait(continueOnCapturedContext: false);

        // A non-cancelled return only swaps the pane; nothing is reported and there is no load
        // wait.
        if (operationCancelled)
        {
            await _uriChanger.WaitForAccIssuesPaneSuccessfullyLoaded(ct).ConfigureAwait(continueOnCapturedContext: false);
            await _uriChanger.UiDispatcher.BeginInvoke(() =>
            {
                _uriChanger.SetCreateIssueRequestComplete(IssueCreationResult.Cancelled);
            }).ConfigureAwait(continueOnCapturedContext: false);
        }
    }

    public async Task SwapToNewIssue(Guid newIssueId, string partialFailureErrorMessage, CancellationToken ct)
    {
        await SwapToIssuesPaneInternal().ConfigureAwait(continueOnCapturedContext: false);
        // ct limits only this wait; the swap has already been dispatched by this point.
        await _uriChanger.WaitForAccIssuesPaneSuccessfullyLoaded(ct).ConfigureAwait(continueOnCapturedContext: false);
        await _uriChanger.UiDispatcher.BeginInvoke(() =>
        {
            _uriChanger.SelectIssue(newIssueId);
        }).ConfigureAwait(continueOnCapturedContext: false);

        await _uriChanger.UiDispatcher.BeginInvoke(() =>
        {
            // Only null counts as full success; any other message, even an empty string, is shown
            // as an error with a SnapshotFailed result.
            if (partialFailureErrorMessage != null)
            {
                _uriChanger.SetCreationError(partialFailureErrorMessage);
                _uriChanger.SetCreateIssueRequestComplete(IssueCreationResult.SnapshotFailed);
            }
            else
            {
                _uriChanger.SetCreationSuccess();
                _uriChanger.SetCreateIssueRequestComplete(IssueCreationResult.Success);
            }
        }).ConfigureAwait(continueOnCapturedContext: false);
    }

    public async Task SwapToIssueCreationFailure(string errorMessage, CancellationToken ct)
    {
        await SwapToIssuesPaneInternal().ConfigureAwait(continueOnCapturedContext: false);
        await _uriChanger.WaitForAccIssuesPaneSuccessfullyLoaded(ct).ConfigureAwait(continueOnCapturedContext: false);

        await _uriChanger.UiDispatcher.BeginInvoke(() =>
        {
            _uriChanger.SetCreationError(errorMessage);
            _uriChanger.SetCreateIssueRequestComplete(IssueCreationResult.Failure);
        }).ConfigureAwait(continueOnCapturedContext: false);
    }

    /// <summary>
    /// Shared first step of every pane swap; it returns the dispatcher's task so callers can await
    /// it.
    /// </summary>
    private Task SwapToIssuesPaneInternal()
    {
        return _uriChanger.UiDispatcher.BeginInvoke(() =>
        {
            _uriChanger.SwapToIssuesPane();
        });
    }
}
