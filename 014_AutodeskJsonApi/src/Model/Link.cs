/*
 * A link target; JsonApiWriter writes it as a plain string when Metadata is null.
 */
using System;
using Newtonsoft.Json.Linq;

namespace Autodesk.JsonApi.Model
{
    public class Link
    {
        public Link()
        {
        }

        public Link(Uri href)
        {
            Href = href;
        }

        public Uri Href { get; set; }

        public JObject Metadata { get; set; }
    }
}
