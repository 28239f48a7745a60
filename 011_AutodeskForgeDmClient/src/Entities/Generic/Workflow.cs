/*
 * A workflow id with attributes kept as raw, untyped JSON.
 */
using Newtonsoft.Json.Linq;

namespace Autodesk.Forge.Dm.Client.Entities.Generic
{
    public class Workflow
    {
        public string Id { get; set; }

        public JObject Attribute { get; set; }
    }
}
