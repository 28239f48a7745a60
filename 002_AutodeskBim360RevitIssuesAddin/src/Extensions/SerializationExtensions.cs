/*
 * Converts objects to and from JSON with Newtonsoft.Json, sharing one settings instance that
 * writes and reads property names in camel case.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Autodesk.Bim360.Revit.Issues.Addin.Extensions
{
    public static class SerializationExtensions
    {
        private static readonly JsonSerializerSettings DefaultSettings = new JsonSerializerSettings
        {
            ContractResolver = new CamelCasePropertyNamesContractResolver()
        };
        public static string ToJson(this object instance)
        {
            return JsonConvert.SerializeObject(instance, DefaultSettings);
        }

        public static string ToJsonFormat(this System.DateTime input)
        {
            // A DateTime serializes to a quoted JSON string, so removing the quotes leaves the
            // bare timestamp text.
            return input.ToJson().Replace("\"", string.Empty);
        }

        public static T ParseJson<T>(this string json)
        {
            return JsonConvert.DeserializeObject<T>(json, DefaultSettings);
        }
    }
}
