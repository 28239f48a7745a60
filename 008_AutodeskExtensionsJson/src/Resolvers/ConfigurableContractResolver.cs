/*
 * Contract resolver that renames properties through a given naming strategy and hides chosen
 * properties per declaring type. Entries in IgnoredProperties are read only when a property's
 * contract is created. DefaultContractResolver caches contracts per type, so entries must be added
 * before the type is first serialized with this resolver.
 */
namespace Autodesk.Extensions.Json.Resolvers
{
    using System;
    using System.Collections.Generic;
    using Autodesk.Extensions.Json;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Serialization;

    public class ConfigurableContractResolver : DefaultContractResolver
    {
        private readonly NamingStrategy _resolvePropertyCase;

        public ConfigurableContractResolver(NamingStrategy namingStrategy)
        {
            this.IgnoredProperties = new Dictionary<Type, HashSet<string>>();
            this._resolvePropertyCase = namingStrategy;
        }

        public IDictionary<Type, HashSet<string>> IgnoredProperties { get; }

        public void AddIgnoredProperties(Type type, params string[] properties)
        {
            Check.IsNotNull(type, nameof(type));
            Check.IsNotNull(properties, nameof(properties));
            var propertyList = new HashSet<string>();
            foreach (var property in properties)
            {
                Check.IsNotNullOrWhitespace(property, nameof(property));
                propertyList.Add(property);
            }
            // Replaces any earlier set for the type; passing no names stores an empty set, which
            // hides every property of that type.
            this.IgnoredProperties[type] = propertyList;
        }

        protected override string ResolvePropertyName(string propertyName)
        {
            // For example, CamelCaseNamingStrategy turns UserName into userName.
            return this._resolvePropertyCase.GetPropertyName(propertyName, false);
        }

        protected override JsonProperty CreateProperty(System.Reflection.MemberInfo member, MemberSerialization memberSerialization)
        {
            var property = base.CreateProperty(member, memberSerialization);
            if (property.DeclaringType != null && property.UnderlyingName != null)
            {
                if (this.IgnoredProperties.TryGetValue(property.DeclaringType, out var ignoredProperties))
                {
                    // Names are matched against the member's own name, not the renamed JSON name,
                    // so hiding uses UserName rather than userName.
                    if (ignoredProperties.Count == 0 || ignoredProperties.Contains(property.UnderlyingName))
                    {
                        property.ShouldSerialize = i => false;
                    }
                }
            }
            return property;
        }
    }
}
