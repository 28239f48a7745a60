using Newtonsoft.Json.Linq;

namespace Autodesk.JsonApi.Model
{
    /// <summary>
    /// A resource linkage: the type and id of a resource, with optional metadata.
    /// </summary>
    public class ApiResourceIdentifier
    {
        public ApiResourceIdentifier()
        {
        }

        public ApiResourceIdentifier(string id, string type)
        {
            Id = id;
            Type = type;
        }

        public string Id { get; set; }

        public string Type { get; set; }

        public JObject Metadata { get; set; }
    }
}
