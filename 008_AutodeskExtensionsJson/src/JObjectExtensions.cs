/*
 * Small predicates over a JObject's property count and property presence, each checking its source
 * argument first.
 */
namespace Autodesk.Extensions.Json
{
    using Newtonsoft.Json.Linq;

    public static class JObjectExtensions
    {
        public static bool HasOne(this JObject source)
        {
            Check.IsNotNull(source, nameof(source));

            // Counts top-level properties only.
            return source.Count == 1;
        }

        public static bool HasProperty(this JObject source, string childPropertyName)
        {
            Check.IsNotNull(source, nameof(source));
            
            // Lookup is by exact property name; a property whose value is JSON null still counts
            // as present, because only the key is tested.
            return source.TryGetValue(childPropertyName, out var value);
        }

        public static bool DoesNotHaveProperty(this JObject source, string childPropertyName)
        {
            Check.IsNotNull(source, nameof(source));

            return !source.HasProperty(childPropertyName);
        }

        public static bool HasMoreThanOne(this JObject source)
        {
            Check.IsNotNull(source, nameof(source));

            return source.Count > 1;
        }
    }
}
