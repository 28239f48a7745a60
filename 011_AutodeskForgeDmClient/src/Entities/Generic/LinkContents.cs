/*
 * A link entity: a JSON:API Link, the related resource id, a MIME type, and extension data kept as
 * an untyped JObject.
 */
using Autodesk.JsonApi.Model;
using Newtonsoft.Json.Linq;

namespace Autodesk.Forge.Dm.Client.Entities.Generic
{
    public class LinkContents: ForgeEntity
    {
        public Link Link { get; set; }
        
        public string RelatedResourceId { get; set; }
        
        public string MimeType { get; set; }
        
        public JObject ExtensionData { get; set; }
    }
}
