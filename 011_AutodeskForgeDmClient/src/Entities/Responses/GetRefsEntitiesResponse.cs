/*
 * Holds the referenced entities of a mixed type and offers filtered views of them by kind:
 * folders, items and versions.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Forge.Dm.Client.Entities.Generic;
using Autodesk.Http.JsonApi;

namespace Autodesk.Forge.Dm.Client.Entities.Responses
{
    public sealed class GetRefsEntitiesResponse : JsonApiResponse
    {
        public IReadOnlyCollection<ReferenceEntity> References { get; set; }

        /// <summary>
        /// Null when References is null; otherwise each enumeration filters again, so a list of two
        /// items and one version gives two entries here.
        /// </summary>
        public IEnumerable<Folder> ReferenceFolders => References?
            .Where(x => x.Type == ReferenceEntityType.Folder)
            .Select(x => x.Folder);

        public IEnumerable<Item> ReferenceItems => References?
            .Where(x => x.Type == ReferenceEntityType.Item)
            .Select(x => x.Item);

        public IEnumerable<Version> ReferenceVersions => References?
            .Where(x => x.Type == ReferenceEntityType.Version)
            .Select(x => x.Version);


    }
}
