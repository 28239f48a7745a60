/*
 * Decides whether a view is published by fetching the cached viewable identifiers for a project
 * and document version. It then checks whether any entry's ViewableId equals the view's unique id.
 */
using Autodesk.Bim360.Revit.Issues.Addin.Caching;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.IssueCreation
{
    public class PublishedViewChecker : IPublishedViewChecker
    {
        private readonly IViewableIdentifiersCache _viewableIdentifiersCache;

        public PublishedViewChecker(IViewableIdentifiersCache viewableIdentifiersCache)
        {
            Check.IsNotNull(viewableIdentifiersCache, nameof(viewableIdentifiersCache));
            _viewableIdentifiersCache = viewableIdentifiersCache;
        }

        public async Task<bool> IsViewPublished(string viewUniqueId, Guid projectId, string versionUrn, CancellationToken ct)
        {
            ct.ThrowIfCancellationRequested();

            var viewables = await _viewableIdentifiersCache
                .GetViewableIdentifiers(projectId, versionUrn, ct).ConfigureAwait(false);

            ct.ThrowIfCancellationRequested();

            // The string comparison is ordinal and case-sensitive, and an empty list of viewables
            // yields false.
            return viewables.Any(v => v.ViewableId == viewUniqueId);
        }
    }
}
