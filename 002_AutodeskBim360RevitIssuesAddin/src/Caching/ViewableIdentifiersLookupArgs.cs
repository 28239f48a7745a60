/*
 * Immutable pair of project id and version URN, stored without any validation.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Caching;

public class ViewableIdentifiersLookupArgs
{
    public ViewableIdentifiersLookupArgs(Guid projectId, string versionUrn)
    {
        ProjectId = projectId;
        VersionUrn = versionUrn;
    }

    public Guid ProjectId { get; }
    public string VersionUrn { get; }
}
