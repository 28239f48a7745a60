/*
 * An entity at one end of a reference: an item, folder or version, with Type naming its kind.
 */
namespace Autodesk.Forge.Dm.Client.Entities.Generic
{
    public class ReferenceEntity
    {
        public Item Item { get; set; }
  
        public Folder Folder { get; set; }

        public Version Version { get; set; }

        public ReferenceEntityType Type { get; set; }
    }
}
