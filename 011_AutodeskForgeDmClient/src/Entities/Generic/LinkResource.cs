/*
 * A type and id pair naming a linked resource. The empty constructor leaves both null. Json.NET
 * marks both as required, so it throws when either is missing or null while reading or writing.
 */
using Newtonsoft.Json;

namespace Autodesk.Forge.Dm.Client.Entities.Generic
{
    public class LinkResource
    {
        public LinkResource()
        {
            
        }

        public LinkResource(string type, string id)
        {
            Type = type;
            Id = id;
        }

        [JsonProperty("type", Required = Required.Always)]
        public string Type { get; set; }
        [JsonProperty("id", Required = Required.Always)]
        public string Id { get; set; }
    }
}
