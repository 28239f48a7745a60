/*
 * Models the JSON error body that ApigeeErrorParsing deserializes from a response and that
 * ApigeeException carries.
 */
using System;
using System.Runtime.Serialization;
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace Autodesk.Http.DevPortal
    {
    /// <summary>
    /// Represents an apigee error object.
    /// </summary>
    /// <seealso cref="ISerializable" />
    [PublicAPI]
    [Serializable]
    public class ApigeeError
        {
        /// <summary>
        /// Required.Always makes deserialization fail when this key is missing or null, so the
        /// parser yields no error object.
        /// </summary>
        [JsonProperty("developerMessage", Required = Required.Always)]
        public string DeveloperMessage { get; set; }

        [JsonProperty("userMessage")]
        public string UserMessage { get; set; }

        [JsonProperty("errorCode", Required = Required.Always)]
        public string ErrorCode { get; set; }

        /// <summary>
        /// The JSON key contains a space and must match the body exactly.
        /// </summary>
        [JsonProperty("more info")]
        public string MoreInfo { get; set; }
        }
    }
