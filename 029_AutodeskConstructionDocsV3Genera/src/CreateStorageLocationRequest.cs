/*
 * Request body for creating a storage location: a file name plus any other JSON properties.
 * Through the extension-data attribute, Newtonsoft.Json reads those properties into
 * AdditionalProperties and writes them out from it.
 */
namespace Autodesk.ConstructionDocsV3.Generated.Client {
    public class CreateStorageLocationRequest {
        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;

        /// <summary>
        /// When reading, a JSON null for fileName fails deserialization, while an absent fileName
        /// leaves FileName null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("fileName", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FileName { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }
    }
}
