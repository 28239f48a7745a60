/*
 * Returns the default serializer settings with MissingMemberHandling switched to Error.
 * Deserializing JSON that has a property with no matching member then throws instead of being
 * ignored.
 */
using Newtonsoft.Json;

namespace Autodesk.Http.Fluent.Implementation
{
    public class TestingSerializationSettingsProvider : ISerializationSettingsProvider
    {
        public JsonSerializerSettings CreateJsonSerializerSettings(JsonPropertyNameCase propertyCase)
        {
            var settings = new SerializationSettingsProvider().CreateJsonSerializerSettings(propertyCase);
            settings.MissingMemberHandling = MissingMemberHandling.Error;
            return settings;
        }
    }
}
