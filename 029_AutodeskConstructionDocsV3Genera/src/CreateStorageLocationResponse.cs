/*
 * Response to creating a storage location. Urn holds the new location; a JSON null for urn fails
 * deserialization, and an absent urn leaves it null. Every other property goes into
 * AdditionalProperties, whose getter creates an empty dictionary when none is set.
 */
namespace Autodesk.ConstructionDocsV3.Generated.Client {
    public class CreateStorageLocationResponse {
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;

        /// <summary>The object storage urn of the new location ("urn:...:bucket/object").</summary>
        [Newtonsoft.Json.JsonProperty("urn", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Urn { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }
    }
}
