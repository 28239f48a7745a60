/*
 * Fetches the viewable identifiers for a single version URN through the Forge client's batch call.
 * It keys requests by project id and URN.
 */
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.Caching;

public class ViewableIdentifiersLookup : IViewableIdentifiersLookup
{
    private readonly IForgeClient _proxy;

    public ViewableIdentifiersLookup(IForgeClient proxy)
    {
        proxy.IsNotNull(nameof(proxy));
        _proxy = proxy;
    }

    public async Task<IReadOnlyCollection<ViewableIdentifier>> GetResult(ViewableIdentifiersLookupArgs arguments,
        CancellationToken ct)
    {
        arguments.IsNotNull(nameof(arguments));

        // The client takes a list of URNs and returns a dictionary, so the single URN is sent as a
        // one-element array.
        IReadOnlyDictionary<string, IReadOnlyCollection<ViewableIdentifier>> result = await _proxy
            .GetViewableIdentifiers(arguments.ProjectId, new[] { arguments.VersionUrn }, ct)
            .ConfigureAwait(false);

        // Single throws unless the dictionary has exactly one entry; that entry's collection is
        // the result.
        return result.Single().Value;
    }

    public string GetCacheKey(ViewableIdentifiersLookupArgs arguments)
    {
        arguments.IsNotNull(nameof(arguments));

        // Unlike the transforms key, this key includes the project id, so the same URN in two
        // projects gives two keys.
        return $"{arguments.ProjectId}-{arguments.VersionUrn}";
    }
}
