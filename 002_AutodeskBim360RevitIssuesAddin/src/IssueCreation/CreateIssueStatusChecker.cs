/*
 * Decides whether issue creation can be offered for the active view. A view that is not 3D is
 * reported as unsupported straight away. Otherwise the checker asks the published-view checker
 * whether the view is published under the active model's project and path.
 */
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.IssueCreation
{
    public class CreateIssueStatusChecker : ICreateIssueStatusChecker
    {
        private readonly IPublishedViewChecker _publishedViewChecker;

        public CreateIssueStatusChecker(IPublishedViewChecker publishedViewChecker)
        {
            publishedViewChecker.IsNotNull(nameof(publishedViewChecker));

            _publishedViewChecker = publishedViewChecker;
        }

        public async Task<CreateIssueStatus> GetCreateIssueStatus(
            string activeViewUniqueId,
            bool activeViewIs3D,
            IssueModelProps activeModelProps,
            CancellationToken ct)
        {
            // This returns before any model data is read or remote check made.
            if (!activeViewIs3D)
            {
                return CreateIssueStatus.Unsupported_2D;
            }

            (var docsProject, var _, var docsPath, var _, var _) = DocsDataHelper.GetDocsData(activeModelProps);

            // Cancellation is checked just before the possibly slow published-view call.
            ct.ThrowIfCancellationRequested();
            // A true result from the checker gives Enabled, and anything else gives
            // ViewNotPublished.
            return await _publishedViewChecker
                .IsViewPublished(activeViewUniqueId, docsProject, docsPath, ct)
                .ConfigureAwait(false) ? CreateIssueStatus.Enabled : CreateIssueStatus.ViewNotPublished;
        }
    }
}
