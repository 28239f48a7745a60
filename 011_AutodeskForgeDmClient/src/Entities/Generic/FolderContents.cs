/*
 * One folder entry that holds an Item or a Folder, with Type naming its kind.
 */
namespace Autodesk.Forge.Dm.Client.Entities.Generic
{
    public class FolderContents
    {
        public Item Item { get; set; }
        
        public Folder Folder { get; set; }

        public FolderContentsType Type { get; set; }
    }
}
