/*
 * Holds the listed references plus the items, folders and versions included with them.
 */
using System.Collections.Generic;
using Autodesk.Forge.Dm.Client.Entities.Generic;
using Autodesk.Http.JsonApi;


namespace Autodesk.Forge.Dm.Client.Entities.Responses
{
    public class ListRefsResponse : JsonApiResponse
    {
        /// <summary>
        /// Every collection starts as an empty array, so a response whose mapping fills none of
        /// them still enumerates safely to zero entries.
        /// </summary>
        public IReadOnlyCollection<ReferenceListEntity> References { get; set; } = new ReferenceListEntity[0];

        public IReadOnlyCollection<Item> IncludedItems { get; set; } = new Item[0];
        public IReadOnlyCollection<Folder> IncludedFolders { get; set; } = new Folder[0];
        public IReadOnlyCollection<Version> IncludedVersions { get; set; } = new Version[0];
    }
}
