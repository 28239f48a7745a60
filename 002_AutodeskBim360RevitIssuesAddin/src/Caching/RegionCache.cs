/*
 * Resolves the region of an account through the shared expensive-lookup cache, so a repeated
 * account id reuses the earlier result unless that attempt failed.
 */
using Autodesk.Bim360.Revit.Issues.Shared;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Bim360.Revit.Issues.Addin.Caching
{
    public class RegionCache : IRegionCache
    {
        private readonly IExpensiveLookupCache<string, Region> _httpCache;
        private readonly IRegionLookup _regionLookup;

        public RegionCache(IExpensiveLookupCache<string, Region> httpCache, IRegionLookup regionLookup)
        {
            _httpCache = httpCache;
            _regionLookup = regionLookup;
        }

        public async Task<Region> GetRegion(string accountId, CancellationToken ct)
        {
            // Cancelling ct only abandons this wait; the region lookup itself carries on.
            var regionLookup = await _httpCache.GetCachedResponse(_regionLookup, accountId, ct).ConfigureAwait(false);
            return regionLookup;
        }
    }
}
