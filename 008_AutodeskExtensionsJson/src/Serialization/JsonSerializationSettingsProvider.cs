/*
 * Builds the shared serializer settings: camel case by default, and one naming strategy applied to
 * both property names and enum strings. It adds the URN converter and returns a fresh settings
 * object on every call, so callers may change it.
 */
namespace Autodesk.Extensions.Json.Serialization
{
    using Autodesk.Extensions.Json.Converters;
    using Autodesk.Extensions.Json.Resolvers;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using Newtonsoft.Json.Serialization;

    public class JsonSerializationSettingsProvider : IJsonSerializationSettingsProvider
    {
        const int DefaultMaxDepth = 32; 

        public JsonSerializerSettings CreateSerializerSettings()
        {
            return this.CreateSerializerSettings(new CamelCaseNamingStrategy());
        }

        /// <summary>
        /// Virtual so a subclass can change the settings; the parameterless overload calls this
        /// one, so the change covers both.
        /// </summary>
        public virtual JsonSerializerSettings CreateSerializerSettings(NamingStrategy namingStrategy)
        {
            // MaxDepth 32 means reading JSON nested deeper throws instead of recursing further.
            var toReturn = new JsonSerializerSettings
            {
                ContractResolver = new ConfigurableContractResolver(namingStrategy),
                MaxDepth = DefaultMaxDepth,
                MissingMemberHandling = MissingMemberHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore,
                TypeNameHandling = TypeNameHandling.None,
            };

            toReturn.Converters.Add(new StringEnumConverter
            {
                NamingStrategy = namingStrategy
            });

            toReturn.Converters.Add(new JsonUrnConverter());

            return toReturn;
        }
    }
}
