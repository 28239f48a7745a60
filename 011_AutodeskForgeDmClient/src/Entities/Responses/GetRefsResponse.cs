/*
 * Holds the reference records alongside the entities they point to, with views of those entities
 * filtered to folders, items or versions.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Forge.Dm.Client.Entities.Generic;
using Autodesk.Http.JsonApi;

namespace Autodesk.Forge.Dm.Client.Entities.Responses
{
    public class GetRefsResponse : JsonApiResponse
    {
        public IReadOnlyCollection<ReferenceContents> References { get; set; }

        /// <summary>
        /// The three views below read from this collection, not from References, so they stay null
        /// if only References is filled.
        /// </summary>
        public IReadOnlyCollection<ReferenceEntity> ReferenceEntities { get; set; }

        public IEnumerable<Folder> ReferenceFolders => ReferenceEntities?
            .Where(x => x.Type == ReferenceEntityType.Folder)
            .Select(x => x.Folder);

        public IEnumerable<Item> ReferenceItems => ReferenceEntities?
            .Where(x => x.Type == ReferenceEntityType.Item)
            .Select(x => x.Item);

        public IEnumerable<Version> ReferenceVersions => ReferenceEntities?
            .Where(x => x.Type == ReferenceEntityType.Version)
            .Select(x => x.Version);
    }
}
