using System;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Collaborate
{
    /// <summary>
    ///     SynchronousManagementClientAccess class provides static functions to replace the asynchronous management client
    /// </summary>
    public interface ISynchronousManagementClientAccess
    {
        /// <summary>
        ///     Lookup model URN by it's GUID
        /// </summary>
        /// <param name="region">
        ///     Valid values: US (US West), EMEA (Europe, Middle East, and Africa), APAC (Asia-Pacific region).
        /// </param>
        /// <param name="projectGuid">GUID of the project that contains the model.</param>
        /// <param name="modelGuid">GUID of the model.</param>
        /// <returns>The model's URN or NULL if the model with guid modelGuid does not exist in the project.</returns>
        string GetModelURN(string region, Guid projectGuid, Guid modelGuid);

        /// <summary>
        ///     Lookup hub Id and project Id by project's GUID.
        /// </summary>
        /// <param name="region">
        ///     Valid values: US (US West), EMEA (Europe, Middle East, and Africa), APAC (Asia-Pacific region).
        /// </param>
        /// <param name="projectGuid">GUID of the project.</param>
        /// <param name="hubId">Hub Id, or NULL if the project does not exist.</param>
        /// <param name="projectId">Project Id, or NULL if the project does not exist.</param>
        void GetHubIdAndProjectId(string region, Guid projectGuid, out string hubId, out string projectId);
    }
}
