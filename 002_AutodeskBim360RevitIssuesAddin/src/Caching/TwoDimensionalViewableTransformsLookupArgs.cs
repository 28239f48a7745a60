/*
 * Immutable holder for the three identifiers of a transforms request. The constructor checks for
 * an empty project id and for null strings before storing all three.
 */
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.Caching;

public class TwoDimensionalViewableTransformsLookupArgs
{
    public TwoDimensionalViewableTransformsLookupArgs(Guid projectId, string versionUrn, string viewableId)
    {
        projectId.IsNotEqual(Guid.Empty, nameof(projectId));
        versionUrn.IsNotNull(nameof(versionUrn));
        viewableId.IsNotNull(nameof(viewableId));

        ProjectId = projectId;
        VersionUrn = versionUrn;
        ViewableId = viewableId;
    }

    public Guid ProjectId { get; }
    public string VersionUrn { get; }
    public string ViewableId { get; }
}
