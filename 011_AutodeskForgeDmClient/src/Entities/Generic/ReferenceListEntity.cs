/*
 * One entry in a reference list: type, id and its reference metadata.
 */
namespace Autodesk.Forge.Dm.Client.Entities.Generic
{
    public class ReferenceListEntity
    {
        public string Type { get; set; }
        public string Id { get; set; }
        public ReferenceContents Meta { get; set; }
    }
}
