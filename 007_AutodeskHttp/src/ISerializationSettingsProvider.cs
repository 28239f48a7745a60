using Autodesk.Extensions.Json.Serialization;
using Newtonsoft.Json;

namespace Autodesk.Http
{
    /// <summary>
    /// An interface implemented by objects that create serialization settings for the REST client.
    /// </summary>
    public interface ISerializationSettingsProvider
    {
        /// <summary>
        /// Creates a <see cref="JsonSerializerSettings"/> instance to use when serializing and deserializing JSON.
        /// </summary>
        /// <param name="propertyCase">The case to format all property names with</param>
        /// <returns>A new <see cref="JsonSerializerSettings"/> instance</returns>
        JsonSerializerSettings CreateJsonSerializerSettings(JsonPropertyNameCase propertyCase = JsonPropertyNameCase.Camel);
    }
}
