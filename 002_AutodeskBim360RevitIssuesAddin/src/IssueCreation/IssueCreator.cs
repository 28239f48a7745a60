/*
 * Creates a 3D issue through the Forge client and then uploads the view snapshot to it. The
 * pushpin is built from the picked element, document lineage and version, view and global point.
 * Snapshot upload failures are logged and returned as a message instead of thrown, because the
 * issue already exists by then.
 */
using System;
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using Autodesk.Bim360.Revit.Issues.Shared.Localization;
using Autodesk.Extensions;
using Microsoft.Extensions.Logging;

namespace Autodesk.Bim360.Revit.Issues.Addin.IssueCreation
{
    public class IssueCreator : IIssueCreator
    {
        private readonly IForgeClient _forgeClientProxy;
        private readonly ILogger _logger;

        public IssueCreator(IForgeClient forgeClientProxy, ILogger logger)
        {
            Check.IsNotNull(forgeClientProxy, nameof(forgeClientProxy));
            Check.IsNotNull(logger, nameof(logger));
            _forgeClientProxy = forgeClientProxy;
            _logger = logger;
        }

        public async Task<(Guid issueId, string snapshotUploadError)> Create3DIssue(
            ICreateIssue3DContext context, AccNewIssueAttributes newIssueAttributes, CancellationToken ct)
        {
            Check.IsNotNull(context, nameof(context));

            // A failure in CreateIssue is not caught here and goes straight to the caller. Only
            // the snapshot upload below is guarded, so an exception from this call means no issue
            // id is returned.
            Guid issueId = await _forgeClientProxy.CreateIssue(
                    context.PickedProject,
                    new AccIssuePushpin(
                        context.PickedReference.ElementUniqueId,
                        context.PickedDocsLineageUrn,
                        context.PickedDocsVersion,
                        context.PickedViewUniqueId,
                        context.PickedViewName,
                        context.PickedReference.GlobalX,
                        context.PickedReference.GlobalY,
                        context.PickedReference.GlobalZ,
                        true),
                    context.Camera,
                    newIssueAttributes,
                    ct).ConfigureAwait(false);

            try
            {
                await _forgeClientProxy.UploadIssueSnapshot(context.PickedProject, issueId, context.SnapshotImage, ct).ConfigureAwait(false);

                return (issueId, null);
            }
            catch (Exception ex)
            {
                _logger.WithCallSite().LogException("Failure during UploadIssueSnapshot", ex);
                // This path still returns the real issue id, so callers can show the issue and
                // report the snapshot problem as a notice.
                return (issueId, AddinResources.IssueCreationSucceededButSnapshotUploadFailed);
            }
        }
    }
}
