/*
 * Metadata for a reference between two entities: direction, reference type, the ids at each end
 * with optional embedded entities, and extension data. Both enums are read and written as strings;
 * Type maps to the JSON name refType and Metadata to extension.
 */
using Autodesk.Extensions.Json.Converters;
using Autodesk.Forge.Dm.Client.Entities.Requests;
using Newtonsoft.Json;

namespace Autodesk.Forge.Dm.Client.Entities.Generic
{
    public class ReferenceContents: ForgeEntity
    {
        [JsonConverter(typeof(JsonEnumStringConverter))]
        public ReferenceDirection Direction { get; set; }
        
        [JsonProperty("refType"), JsonConverter(typeof(JsonEnumStringConverter))]
        public ReferenceType Type { get; set; }
        
        public string FromId { get; set; }

        public ForgeEntity From { get; set; }
        
        public string ToId { get; set; }
        
        public ForgeEntity To { get; set; }
        
        [JsonProperty("extension")]
        public RequestExtension Metadata { get; set; }
    }
}
