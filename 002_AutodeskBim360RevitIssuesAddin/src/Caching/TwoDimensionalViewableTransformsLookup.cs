/*
 * Turns a transforms args object into a Forge client call for one version and viewable. It also
 * derives the string key that identifies that request.
 */
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.Caching;

public class TwoDimensionalViewableTransformsLookup
    : ITwoDimensionalViewableTransformsLookup
{
    private readonly IForgeClient _proxy;

    public TwoDimensionalViewableTransformsLookup(IForgeClient proxy)
    {
        proxy.IsNotNull(nameof(proxy));
        _proxy = proxy;
    }

    public async Task<TwoDimensionalViewableTransforms> GetResult(TwoDimensionalViewableTransformsLookupArgs arguments,
        CancellationToken ct)
    {
        arguments.IsNotNull(nameof(arguments));

        TwoDimensionalViewableTransforms result = await _proxy
            .GetTwoDimensionalViewableTransforms(arguments.ProjectId, arguments.VersionUrn, arguments.ViewableId, ct)
            .ConfigureAwait(false);

        return result;
    }

    public string GetCacheKey(TwoDimensionalViewableTransformsLookupArgs arguments)
    {
        arguments.IsNotNull(nameof(arguments));

        // The project id is left out of the key, so the same URN and viewable id give one key in
        // any project; for example URN "u" and viewable "v" give "u-v".
        return $"{arguments.VersionUrn}-{arguments.ViewableId}";
    }
}
