/*
 * An error entry of a JsonApi document; JsonApiWriter omits each property that is null.
 */
using System;
using Newtonsoft.Json.Linq;

namespace Autodesk.JsonApi.Model
{
    /// <summary>
    /// An error object of a JsonApi document.
    /// </summary>
    public class Error
    {
        public string Id { get; set; }

        /// <summary>
        /// A string, which JsonApiWriter writes as the "status" member.
        /// </summary>
        public string HttpStatusCode { get; set; }

        public string ErrorCode { get; set; }

        public string Title { get; set; }

        public string Detail { get; set; }

        public Uri AboutLink { get; set; }

        public ErrorSource Source { get; set; }

        public JObject Metadata { get; set; }
    }
}
