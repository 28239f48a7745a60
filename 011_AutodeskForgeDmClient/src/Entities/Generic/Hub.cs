/*
 * A hub entity with a name, a typed kind and a region string.
 */
namespace Autodesk.Forge.Dm.Client.Entities.Generic
{
    public class Hub : ForgeEntity
    {
        public string Name { get; set; }
        public HubType Type { get; set; }
        public string Region { get; set; }
    }
}
