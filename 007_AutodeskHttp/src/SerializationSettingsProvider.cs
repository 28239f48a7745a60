/*
 * Builds a new JsonSerializerSettings on every call. Property names are resolved through
 * ConfigurableContractResolver in the requested case. Unknown JSON members and null values are
 * ignored, type-name metadata is turned off, and enums are written as strings.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Autodesk.Http
{
    /// <summary>
    /// A default implementation of the <see cref="ISerializationSettingsProvider"/> interface.
    /// </summary>
    public class SerializationSettingsProvider : ISerializationSettingsProvider
    {
        /// <summary>
        /// Reading JSON nested deeper than this many levels fails.
        /// </summary>
        private const int DefaultMaxDepth = 32;

        /// <inheritdoc/>
        public JsonSerializerSettings CreateJsonSerializerSettings(JsonPropertyNameCase propertyCase = JsonPropertyNameCase.Camel)
        {
            JsonSerializerSettings result = new JsonSerializerSettings
            {
                ContractResolver = new ConfigurableContractResolver(propertyCase),
                MaxDepth = DefaultMaxDepth,
                MissingMemberHandling = MissingMemberHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore,
                TypeNameHandling = TypeNameHandling.None,
                Converters = new List<JsonConverter>
                {
                    new Newtonsoft.Json.Converters.StringEnumConverter
                    {
                        // Enum text is camel-cased only for Camel. Under Snake or NoChange, an
                        // enum member named RedColor is written as "RedColor", not snake-cased.
                        CamelCaseText = propertyCase == JsonPropertyNameCase.Camel
                    }
                }
            };
            return result;
        }
    }
}
