/*
 * Asynchronous hub, project, item and folder lookups; each method takes an optional cancellation
 * token that defaults to none.
 */
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Bim360.Revit.Issues.Shared
{
    public interface IForgeClientProxy
    {
        /// <summary>
        /// Returns a named tuple, so callers can deconstruct it into URN and name.
        /// </summary>
        Task<(string folderUrn, string folderName)> GetFolderUrnAsync(string hubId, string projectId, string itemId, CancellationToken cancellationToken = default);
        Task<ModelVersion> GetItemAsync(string hubId, string projectId, string itemId, CancellationToken cancellationToken = default);
        /// <summary>
        /// Unlike the first two methods, this one and ListItemsAsync take the item argument before
        /// projectId and take no hub ID.
        /// </summary>
        Task<(string itemUrn, string itemName)> GetTipVersionAsync(string itemId, string projectId, CancellationToken cancellationToken = default);
        Task<IReadOnlyCollection<Version>> ListItemsAsync(IEnumerable<string> itemIds, string projectId, CancellationToken cancellationToken = default);
        Task<IReadOnlyCollection<string>> FilterDeletedFolders(string projectId, IReadOnlyCollection<string> folderUrns, CancellationToken cancellationToken = default);
    }
}
