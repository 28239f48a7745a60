/*
 * Typed extension block with a type, version and optional data, mapped to lowercase JSON names.
 * Type and version are written even when null, while data is left out when null. The empty
 * constructor leaves all three null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class RequestExtension
    {
        public RequestExtension()
        {
        }

        public RequestExtension(string type, string version)
        {
            Type = type;
            Version = version;
        }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("version")]
        public string Version { get; set; }

        [JsonProperty(PropertyName = "data", NullValueHandling = NullValueHandling.Ignore)]
        public JObject Data { get; set; }
    }
}
