/*
 * Declares Forge data operations called across app domains, each returning a RemoteTask rather
 * than a Task: getting an item's model version, filtering out deleted folders, locating a folder
 * and a tip version, and listing items.
 */
using System.Collections.Generic;

using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;

namespace Autodesk.Bim360.Revit.Issues.Shared.Remoting
{
  public interface IRemoteForgeClient
  {
    RemoteTask<ModelVersion> GetItemAsync(string hubId, string projectId, string itemId);

    RemoteTask<IReadOnlyCollection<string>> FilterDeletedFolders(string projectId, IReadOnlyCollection<string> folderUrns);

    /// <summary>
    /// The result pairs the folder URN with the project files URL as a named tuple.
    /// </summary>
    RemoteTask<(string folderUrn, string projectFilesUrl)> GetFolderUrnAsync(string hubId, string projectId, string itemId);

    RemoteTask<(string latestVersionUrn, string projectUrn)> GetTipVersionAsync(string itemId, string projectId);

    RemoteTask<IReadOnlyCollection<Version>> ListItemsAsync(IEnumerable<string> itemIds, string projectId);
  }
}
