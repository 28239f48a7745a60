// Stand-in for the host CAD application's API: the synchronous look-ups of the cloud collaboration service, answered from the
// cloud models among the documents the host program has made.
namespace Autodesk.Revit.DB.Collaborate;

public static class SynchronousManagementClientAccess
{
    public static string GetModelURN(string region, Guid projectGuid, Guid modelGuid) =>
        Find(region, projectGuid, modelGuid)?.CloudModelUrn;

    public static void GetHubIdAndProjectId(string region, Guid projectGuid, out string hubId, out string projectId)
    {
        var document = Find(region, projectGuid, null);
        hubId = document?.HubId;
        projectId = document?.ProjectId;
    }

    private static Document Find(string region, Guid projectGuid, Guid? modelGuid) =>
        Document.Made.Select(made => made.Key).FirstOrDefault(document => document.CloudModelPath is { } path &&
            path.Region == region && path.GetProjectGUID() == projectGuid && (modelGuid == null || path.GetModelGUID() == modelGuid));
}
