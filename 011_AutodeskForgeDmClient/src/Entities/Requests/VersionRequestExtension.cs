/*
 * A request extension that adds a customAttributes JSON array, which is left out of the output
 * when null. Both constructors pass straight through to RequestExtension's constructors.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Autodesk.Forge.Dm.Client.Entities.Requests
{
    public class VersionRequestExtension : RequestExtension
    {
        public VersionRequestExtension()
        {
        }

        public VersionRequestExtension(string type, string version) : base(type,version)
        {
        
        }

        [JsonProperty(PropertyName = "customAttributes", NullValueHandling = NullValueHandling.Ignore)]
        public JArray CustomAttributes { get; set; }
    }
}
