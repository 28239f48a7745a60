/*
 * Answers requests for the viewable identifiers of one version. It wraps the project id and
 * version URN in a lookup-args object and hands it, together with the injected lookup, to the
 * injected expensive-lookup cache.
 */
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;

namespace Autodesk.Bim360.Revit.Issues.Addin.Caching;

public class ViewableIdentifiersCache : IViewableIdentifiersCache
{
    private readonly
        IExpensiveLookupCache<ViewableIdentifiersLookupArgs, IReadOnlyCollection<ViewableIdentifier>>
        _httpCache;

    private readonly IViewableIdentifiersLookup _lookup;

    public ViewableIdentifiersCache(
        IExpensiveLookupCache<ViewableIdentifiersLookupArgs, IReadOnlyCollection<ViewableIdentifier>> httpCache,
        IViewableIdentifiersLookup lookup)
    {
        _httpCache = httpCache;
        _lookup = lookup;
    }

    public async Task<IReadOnlyCollection<ViewableIdentifier>> GetViewableIdentifiers(
        Guid projectId, string versionUrn, CancellationToken ct)
    {
        // These args run no checks, so an empty project id or a null URN passes through here
        // unchanged.
        IReadOnlyCollection<ViewableIdentifier> result = await _httpCache.GetCachedResponse(
            _lookup, new ViewableIdentifiersLookupArgs(projectId, versionUrn), ct
        ).ConfigureAwait(false);

        return result;
    }
}
