/*
 * A project within a hub: its name, kind, hub id, root folder URN and scope strings.
 */
namespace Autodesk.Forge.Dm.Client.Entities.Generic
{
    public class Project : ForgeEntity
    {
        public string Name { get; set; }
        public ProjectType Type { get; set; }
        public string HubId { get; set; }

        public ForgeDmUrn RootFolderUrn { get; set; }

        public string[] Scopes { get; set; }
    }
}
