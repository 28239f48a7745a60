/*
 * Answers requests for two-dimensional viewable transforms. It wraps the project id, version URN
 * and viewable id in a lookup-args object and hands that object, together with the injected
 * lookup, to the injected expensive-lookup cache. Whatever the cache returns is passed back to the
 * caller.
 */
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;

namespace Autodesk.Bim360.Revit.Issues.Addin.Caching;

public class TwoDimensionalViewableTransformsCache
    : ITwoDimensionalViewableTransformsCache
{
    private readonly IExpensiveLookupCache<TwoDimensionalViewableTransformsLookupArgs, TwoDimensionalViewableTransforms>
        _httpCache;

    private readonly ITwoDimensionalViewableTransformsLookup _lookup;

    public TwoDimensionalViewableTransformsCache(
        IExpensiveLookupCache<TwoDimensionalViewableTransformsLookupArgs, TwoDimensionalViewableTransforms> httpCache,
        ITwoDimensionalViewableTransformsLookup lookup)
    {
        _httpCache = httpCache;
        _lookup = lookup;
    }

    public async Task<TwoDimensionalViewableTransforms> GetTwoDimensionalViewableTransforms(
        Guid projectId, string versionUrn, string viewableId, CancellationToken ct)
    {
        // Building the args object here runs its constructor checks, so an empty project id or a
        // null URN or viewable id fails before the cache is called.
        TwoDimensionalViewableTransforms result = await _httpCache.GetCachedResponse(
            _lookup, new TwoDimensionalViewableTransformsLookupArgs(projectId, versionUrn, viewableId), ct
        ).ConfigureAwait(false);

        return result;
    }
}
