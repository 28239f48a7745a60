using System;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Revit.DB.Collaborate;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Collaborate
{
    /// <summary>
    ///     Provides abstraction around Autodesk.Revit.DB.Collaborate.SynchronousManagementClientAccess class allowing
    ///     customers even more friendly access to Team Management System
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SynchronousManagementClientAccessAdapter : ISynchronousManagementClientAccess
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
        public string GetModelURN(string region, Guid projectGuid, Guid modelGuid)
        {
            return SynchronousManagementClientAccess.GetModelURN(region, projectGuid, modelGuid);
        }

        /// <summary>
        ///     Lookup hub Id and project Id by project's GUID.
        /// </summary>
        /// <param name="region">
        ///     Valid values: US (US West), EMEA (Europe, Middle East, and Africa), APAC (Asia-Pacific region).
        /// </param>
        /// <param name="projectGuid">GUID of the project.</param>
        /// <param name="hubId">Hub Id, or NULL if the project does not exist.</param>
        /// <param name="projectId">Project Id, or NULL if the project does not exist.</param>
        public void GetHubIdAndProjectId(string region, Guid projectGuid, out string hubId, out string projectId)
        {
            SynchronousManagementClientAccess.GetHubIdAndProjectId(region, projectGuid, out hubId, out projectId);
        }
    }
}
