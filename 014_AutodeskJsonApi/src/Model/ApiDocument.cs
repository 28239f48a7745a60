using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Autodesk.JsonApi.Model
{
    /// <summary>
    /// A JsonApi top level document.
    /// </summary>
    public class ApiDocument
    {
        /// <summary>
        /// The primary data; a single resource when <see cref="IsCollection"/> is false.
        /// </summary>
        public IEnumerable<ApiResource> Resources { get; set; }

        public bool IsCollection { get; set; }

        public IEnumerable<ApiResource> Included { get; set; } = Array.Empty<ApiResource>();

        public IDictionary<string, Link> Links { get; set; } = new Dictionary<string, Link>();

        public JObject Metadata { get; set; }

        public IEnumerable<Error> Errors { get; set; }

        public JsonApi JsonApi { get; set; }
    }
}
