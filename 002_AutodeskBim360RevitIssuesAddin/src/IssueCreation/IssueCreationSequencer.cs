/*
 * Runs the whole create-issue flow. It switches the UI to picking mode and runs the Revit event
 * that gathers the picked reference, snapshot and camera. For a 3D context it checks that the view
 * is published, creates the issue and shows the new issue. Each path through the method ends in a
 * mode change: a failure notice, the issues pane or the new issue.
 */
using Autodesk.Bim360.Revit.Addin.Support.Revit;
using Autodesk.Bim360.Revit.Issues.Addin.Browsing;
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using Autodesk.Bim360.Revit.Issues.Shared.Localization;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.IssueCreation
{
    public class IssueCreationSequencer : IIssueCreationSequencer
    {
        private readonly IIssueCreator _issueCreator;
        private readonly IIssuesModeChanger _issuesModeChanger;
        private readonly IPublishedViewChecker _publishedViewChecker;
        private readonly IScopedRevitEventQueue _scopedRevitEventQueue;
        private const int TIME_DELAY = 2000;

        public IssueCreationSequencer(
            IScopedRevitEventQueue scopedRevitEventQueue, 
            IIssueCreator issueCreator, 
            IIssuesModeChanger issuesModeChanger,
            IPublishedViewChecker publishedViewChecker)
        {
            Check.IsNotNull(scopedRevitEventQueue, nameof(scopedRevitEventQueue));
            Check.IsNotNull(issueCreator, nameof(issueCreator));
            Check.IsNotNull(issuesModeChanger, nameof(issuesModeChanger));
            Check.IsNotNull(publishedViewChecker, nameof(publishedViewChecker));
            _scopedRevitEventQueue = scopedRevitEventQueue;
            _issueCreator = issueCreator;
            _issuesModeChanger = issuesModeChanger;
            _publishedViewChecker = publishedViewChecker;
        }
        
        public async Task CreateIssueFromUserInput(AccNewIssueAttributes newIssueAttributes, CancellationToken ct)
        {
            try
            {
                // Make sure we're in picking reference mode
                _issuesModeChanger.SwapToPickingMode();

                // The event runs through the scoped Revit event queue. It returns null when there
                // is no active document or view, when picking is canceled, or when the active view
                // is not 3D, and every such case falls to the else branch.
                var createIssueContext = await _scopedRevitEventQueue.ExecuteAsync<GetCreateIssueContextRevitEvent, ICreateIssueContext>(ct)
                    .ConfigureAwait(false);
                if (createIssueContext is ICreateIssue3DContext create3DContext)
                {
                    // If the active view was not published, we cannot select it as a target for the issue, thus display error message
                    bool isViewPublished = await _publishedViewChecker
                        .IsViewPublished(create3DContext.PickedViewUniqueId, create3DContext.PickedProject, create3DContext.PickedDocsVersionUrn, ct)
                        .ConfigureAwait(false);

                    // This check comes before SwapToCreatingMode, so an unpublished view gets a
                    // failure notice and no issue is created at all.
                    if (!isViewPublished)
                    {
                        await _issuesModeChanger.SwapToIssueCreationFailure(AddinResources.IssueCreationViewNotPublishedNotice, ct).ConfigureAwait(false);
                        return;
                    }
                    _issuesModeChanger.SwapToCreatingMode(createIssueContext.PickedDocsPath, createIssueContext.PickedViewName);
                    (Guid issueId, string snapshotUploadError) = await _issueCreator
                        .Create3DIssue(create3DContext, newIssueAttributes, ct)
                        .ConfigureAwait(false);
                    // snapshotUploadError is null when the snapshot uploaded and a localized
                    // notice when it did not. The issue exists in both cases, so the new issue is
                    // shown either way.
                    await _issuesModeChanger.SwapToNewIssue(issueId, snapshotUploadError, ct).ConfigureAwait(false);
                }
                else
                {
                    // This would only occur if the user aborted the picking the reference stage via the press of the escape key; in that case
                    // we need to reset the user interface
                    await _issuesModeChanger.SwapToIssuesPane(true, ct).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                // The generic failure notice is shown before rethrowing, so the caller still sees
                // the original exception. OperationCanceledException is caught here as well.
                await _issuesModeChanger.SwapToIssueCreationFailure(AddinResources.IssueCreationErrorNotice, ct).ConfigureAwait(false);
                throw;
            }
        }
    }
}
