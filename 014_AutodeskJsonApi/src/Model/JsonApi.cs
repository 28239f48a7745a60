using Newtonsoft.Json.Linq;

namespace Autodesk.JsonApi.Model
{
    /// <summary>
    /// The "jsonapi" member of a document.
    /// </summary>
    public class JsonApi
    {
        public string Version { get; set; }

        public JObject Metadata { get; set; }
    }
}
