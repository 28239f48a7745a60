using Autodesk.Extensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Autodesk.Http
{
    /// <summary>
    /// A subclass of the normal <see cref="DefaultContractResolver"/> allowing you to
    /// choose the JSON case and choose which properties are to be ignored.
    /// </summary>
    public class ConfigurableContractResolver : DefaultContractResolver
    {
        /// <summary>
        /// Chosen once in the constructor, so every property name this resolver produces uses the
        /// same case for its whole lifetime.
        /// </summary>
        private readonly Func<string, string> ResolvePropertyCase;

        /// <summary>
        /// Creates a new instance with the specified JSON case.
        /// </summary>
        /// <param name="propertyCase">The case to format all property names with</param>
        /// <exception cref="ArgumentException">If <paramref name="propertyCase"/> is not valid</exception>
        public ConfigurableContractResolver(JsonPropertyNameCase propertyCase)
        {
            IgnoredProperties = new Dictionary<Type, HashSet<string>>();

            // Any value outside the three known cases is rejected here, so an instance never
            // exists with an unset name function.
            switch (propertyCase)
            {
                case JsonPropertyNameCase.Camel:
                    ResolvePropertyCase = ToCamelCase;
                    break;

                case JsonPropertyNameCase.NoChange:
                    // Passes the base resolver's behaviour through, which leaves the C# member
                    // name as written.
                    ResolvePropertyCase = base.ResolvePropertyName;
                    break;

                case JsonPropertyNameCase.Snake:
                    ResolvePropertyCase = ToSnakeCase;
                    break;

                default:
                    throw new ArgumentException($"Unsupported property case: {propertyCase}", nameof(propertyCase));
            }
        }

        /// <summary>
        /// The dictionary of properties to ignore per-type
        /// </summary>
        public IDictionary<Type, HashSet<string>> IgnoredProperties { get; }

        /// <summary>
        /// Adds properties to be ignored when serializing to or deserializing from JSON.
        /// </summary>
        /// <param name="type">The type whose properties are ignored.</param>
        /// <param name="properties">The names of the properties to ignore.</param>
        public void AddIgnoredProperties(Type type, params string[] properties)
        {
            Check.IsNotNull(type, nameof(type));
            Check.IsNotNull(properties, nameof(properties));

            HashSet<string> curProps = new HashSet<string>();
            foreach (string p in properties)
            {
                Check.IsNotNullOrWhitespace(p, "property");
                curProps.Add(p);
            }

            // Replaces, not merges, any earlier list for the same type, so a second call for one
            // type discards the first call's names.
            IgnoredProperties[type] = curProps;
        }

        protected override string ResolvePropertyName(string propertyName)
        {
            return ResolvePropertyCase(propertyName);
        }

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var result = base.CreateProperty(member, memberSerialization);

            // Matched on the declaring type, so a property inherited from a base class is only
            // ignored when that base type is registered.
            if (IgnoredProperties.TryGetValue(result.DeclaringType, out var ignoredProps))
            {
                // An empty set means every property of the type is ignored, not none of them.
                if (ignoredProps.Count == 0 || ignoredProps.Contains(result.UnderlyingName))
                {
                    // Only serialization is suppressed; the property is still created and can
                    // still be filled when reading JSON.
                    result.ShouldSerialize = (i) => false;
                }
            }

            return result;
        }

        private static string ToCamelCase(string s)
        {
            if (String.IsNullOrWhiteSpace(s))
            {
                return s;
            }

            // A name that already starts lower case is returned untouched, so "iPhone" stays
            // "iPhone".
            if (!char.IsUpper(s[0]))
            {
                return s;
            }
            char[] chars = s.ToCharArray();

            for (int i = 0; i < chars.Length; i++)
            {
                bool hasNext = ((i + 1) < chars.Length);
                // Lowers the leading run of capitals but stops before the last capital that starts
                // a new word: "URLValue" becomes "urlValue", "ID" becomes "id".
                if ((i > 0) & hasNext && !char.IsUpper(chars[i + 1]))
                {
                    break;
                }
                chars[i] = char.ToLowerInvariant(chars[i]);
            }
            return new string(chars);
        }

        private static string ToSnakeCase(string s)
        {
            if (String.IsNullOrWhiteSpace(s))
            {
                return s;
            }

            // An underscore goes only between a lower-case letter and a following capital or
            // digit: "userId2" becomes "user_id_2", while "URLValue" becomes "urlvalue" because no
            // lower-case letter precedes a capital.
            return Regex.Replace(s, "([a-z])([A-Z0-9])", "$1_$2").ToLowerInvariant();
        }
    }
}
