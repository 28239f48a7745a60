/*
 * Queues an issue-status refresh on the background queue each time the active view changes. Each
 * new request cancels the token of the one before it. The queued work resolves an
 * ICreateIssueStatusUpdater from the scoped provider that the queue hands it, and runs it with a
 * token tied to both this request and the queue's own token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Bim360.Revit.Issues.Addin.Background;
using Autodesk.Extensions;
using Microsoft.Extensions.DependencyInjection;

namespace Autodesk.Bim360.Revit.Issues.Addin.IssueCreation
{
    public sealed class CreateIssueStatusUpdateBackgroundQueuer : ICreateIssueStatusUpdateBackgroundQueuer, IDisposable
    {
        private readonly IBackgroundQueue _backgroundQueue;
        /// <summary>
        /// This holds the source for the latest request only, and is replaced on each StartUpdate
        /// call.
        /// </summary>
        private CancellationTokenSource _issueStatusUpdateCancellationSource;

        public CreateIssueStatusUpdateBackgroundQueuer(IBackgroundQueue backgroundQueue)
        {
            backgroundQueue.IsNotNull(nameof(backgroundQueue));

            _backgroundQueue = backgroundQueue;
        }

        public void StartUpdate(string activeViewUniqueId, bool activeViewIs3d)
        {
            // Cancel is called before Dispose, so work already queued with the old token sees
            // cancellation requested.
            if (_issueStatusUpdateCancellationSource != null)
            {
                _issueStatusUpdateCancellationSource.Cancel();
                _issueStatusUpdateCancellationSource.Dispose();
            }
            
            _issueStatusUpdateCancellationSource = new CancellationTokenSource();
            // The token is copied into a local so the lambda keeps this request's token, not
            // whatever the field holds when the lambda runs.
            CancellationToken outerUpdateCancellationToken = _issueStatusUpdateCancellationSource.Token;

            _backgroundQueue.AddScoped(
               async (lsp, lct) =>
                {
                    // Work on a linked token so that:
                    // - if the queue requests cancellation, we support cooperative cancellation
                    using var linkedTokenSource = CancellationTokenSource.CreateLinkedTokenSource(
                        outerUpdateCancellationToken, lct);

                    // The updater comes from the per-run scope provider, so its dependencies are
                    // scoped to this single update.
                    var updater = lsp.GetRequiredService<ICreateIssueStatusUpdater>();
                    await updater.UpdateStatus(activeViewUniqueId, activeViewIs3d, linkedTokenSource.Token).ConfigureAwait(false);
                });

        }

        /// <summary>
        /// Disposes the current source without cancelling it.
        /// </summary>
        public void Dispose()
        {
            _issueStatusUpdateCancellationSource?.Dispose();
        }
    }
}
