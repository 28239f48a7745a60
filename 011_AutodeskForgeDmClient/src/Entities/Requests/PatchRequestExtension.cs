/*
 * Extension for patch requests that carries only a version and data; Json.NET leaves either out of
 * the output when it is null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class PatchRequestExtension
    {
        [JsonProperty("version", NullValueHandling = NullValueHandling.Ignore)]
        public string Version { get; set; }

        [JsonProperty(PropertyName = "data", NullValueHandling = NullValueHandling.Ignore)]
        public JObject Data { get; set; }
    }
}
