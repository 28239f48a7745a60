/*
 * Fetches a Region from the Forge client for a string argument. The same string, unchanged, serves
 * as the cache key, so identical argument strings map to one key.
 */
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.Caching;

public class RegionLookup : IRegionLookup
{
    private readonly IForgeClient _proxy;

    public RegionLookup(IForgeClient proxy)
    {
        proxy.IsNotNull("proxy");
        _proxy = proxy;
    }

    public async Task<Region> GetResult(string arguments, CancellationToken ct)
    {
        Region result = await _proxy.GetRegion(arguments, ct).ConfigureAwait(false);
        return result;
    }

    public string GetCacheKey(string arguments)
    {
        return arguments;
    }
}
