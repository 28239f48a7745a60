using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Autodesk.JsonApi.Model
{
    /// <summary>
    /// A relationship of a resource: its linkage (one identifier or a collection), links and metadata.
    /// </summary>
    public class ApiRelationship
    {
        public IEnumerable<ApiResourceIdentifier> Data { get; set; }

        public bool IsCollection { get; set; }

        public IDictionary<string, Link> Links { get; set; }

        public JObject Metadata { get; set; }
    }
}
