/*
 * A full resource object: the identifier's type, id and metadata, plus attributes, relationships
 * and links.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Autodesk.JsonApi.Model
{
    /// <summary>
    /// A resource object of a JsonApi document.
    /// </summary>
    public class ApiResource : ApiResourceIdentifier
    {
        public ApiResource()
        {
        }

        public ApiResource(string type)
        {
            Type = type;
        }

        /// <summary>
        /// These collections start empty rather than null, so callers can add entries without null
        /// checks.
        /// </summary>
        public JObject Attributes { get; set; } = new JObject();

        public IDictionary<string, ApiRelationship> Relationships { get; set; } = new Dictionary<string, ApiRelationship>();

        public IDictionary<string, Link> Links { get; set; } = new Dictionary<string, Link>();
    }
}
