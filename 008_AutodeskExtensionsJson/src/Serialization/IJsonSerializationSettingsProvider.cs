/*
 * Contract for producing serializer settings, with a default or caller-supplied naming strategy.
 */
namespace Autodesk.Extensions.Json.Serialization
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Serialization;

    public interface IJsonSerializationSettingsProvider
    {
        JsonSerializerSettings CreateSerializerSettings();

        JsonSerializerSettings CreateSerializerSettings(NamingStrategy namingStrategy);
    }
}
