/*
 * Adds four read-only string collections to the generic Folder: the folder's actions, allowed
 * types, visible types and naming standard ids, each null until set.
 */
using System.Collections.Generic;
using Autodesk.Forge.Dm.Client.Entities.Generic;

namespace Autodesk.Forge.Dm.Client.Entities.Bim360
{
    public class Bim360Folder : Folder
    {
        public IReadOnlyCollection<string> Actions { get; set; }

        public IReadOnlyCollection<string> AllowedTypes { get; set; }

        public IReadOnlyCollection<string> VisibleTypes { get; set; }

        public IReadOnlyCollection<string> NamingStandardIds { get; set; }
    }
}
