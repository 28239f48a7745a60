/*
 * Test settings: the default settings with one change, so unexpected JSON members fail
 * deserialization instead of being dropped.
 */
namespace Autodesk.Extensions.Json.Serialization
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Serialization;

    public class TestingJsonSerializationSettingsProvider : IJsonSerializationSettingsProvider
    {
        public JsonSerializerSettings CreateSerializerSettings(NamingStrategy namingStrategy)
        {
            var serializationSettingsProvider = new JsonSerializationSettingsProvider();
            var settings = serializationSettingsProvider.CreateSerializerSettings(namingStrategy);
            // Newtonsoft then throws JsonSerializationException when the JSON has a member the
            // target type lacks.
            settings.MissingMemberHandling = MissingMemberHandling.Error;
            return settings;
        }

        public JsonSerializerSettings CreateSerializerSettings()
        {
            return CreateSerializerSettings(new CamelCaseNamingStrategy());
        }
    }
}
