/*
 * A folder node whose Urn is parsed from Id on every read, so it follows any later change to Id;
 * it also holds an object count, a hidden flag and the parent folder URN.
 */
namespace Autodesk.Forge.Dm.Client.Entities.Generic
{
    public class Folder: ForgeNamedNodeEntity, IForgeUrnEntity
    {
        public ForgeDmUrn Urn => ForgeDmUrn.FromString(Id);
        
        public int ObjectCount { get; set; }
        
        public bool Hidden { get; set; }

        public ForgeDmUrn ParentFolderUrn { get; set; }

    }
}
