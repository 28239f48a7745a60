/*
 * Holds one page of mixed folder contents with links to the next and previous pages, and splits
 * the mixed list into folders and items.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Forge.Dm.Client.Entities.Generic;
using Autodesk.Http.JsonApi;

namespace Autodesk.Forge.Dm.Client.Entities.Responses
{
    public class GetFolderContentsResponse : JsonApiResponse
    {
        public IReadOnlyCollection<FolderContents> FolderContents { get; set; }

        /// <summary>
        /// Null when FolderContents is null; otherwise the filter runs again on each enumeration,
        /// so three entries holding one folder yield exactly one Folder.
        /// </summary>
        public IEnumerable<Folder> Folders => FolderContents?
            .Where(x => x.Type == FolderContentsType.Folder)
            .Select(x => x.Folder);

        public IEnumerable<Item> FolderItems => FolderContents?
            .Where(x => x.Type == FolderContentsType.Item)
            .Select(x => x.Item);

        public PageParams NextPage { get; set; }
        public PageParams PreviousPage { get; set; }
    }

}
