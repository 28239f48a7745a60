/*
 * Reflects over the JSON:API attributes once per Type to build a JsonApiTypeInfo, and keeps the
 * result in a dictionary guarded by a lock. Types without the resource attribute map to the shared
 * EMPTY sentinel, which callers compare by reference. A supported type gets either a static type
 * name from the resource attribute or a property marked as the type member. It also gets an
 * optional id property and a map from relationship names to properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.JsonApi.Model;

namespace Autodesk.JsonApi.Serialization
{
    public class JsonApiTypeCache
    {
        /// <summary>
        /// Its null type makes HasStaticType false; it is the identity of this instance, not its
        /// contents, that marks a type as unsupported.
        /// </summary>
        public static readonly JsonApiTypeInfo EMPTY =
            new JsonApiTypeInfo((string)null, null, null);

        private readonly Dictionary<Type, JsonApiTypeInfo> cachedInfo =
            new Dictionary<Type, JsonApiTypeInfo>();

        public JsonApiTypeInfo GetInfo(Type type)
        {
            // The lock covers both lookup and insert, so concurrent first calls for one type build
            // its info only once.
            lock (cachedInfo)
            {
                JsonApiTypeInfo info;
                if (!cachedInfo.TryGetValue(type, out info))
                {
                    // An exception from BuildInfo leaves nothing cached, so a later call for the
                    // same type tries again and throws again.
                    info = BuildInfo(type);
                    cachedInfo.Add(type, info);
                }
                return info;
            }
        }

        private JsonApiTypeInfo BuildInfo(Type type)
        {
            TypeInfo typeInfo = type.GetTypeInfo();
            var attribute = typeInfo.GetCustomAttribute<JsonApiResourceAttribute>(true);
            if (attribute == null)
            {
                return EMPTY;
            }

            // Maps each property that has a relationship attribute to that attribute's Name; two
            // properties sharing a name make ToDictionary throw.
            Dictionary<string, PropertyInfo> relationships =
                type.GetProperties()
                    .Select(
                        x =>
                        {
                            var name =
                                x.GetCustomAttribute<JsonApiRelationshipIdentifierAttribute>();
                            return Tuple.Create(name?.Name, x);
                        })
                    .Where(x => x.Item1 != null)
                    .ToDictionary(x => x.Item1, x => x.Item2);

            // FirstOrDefault takes the first marked property if several have the attribute, and
            // gives null when none do.
            PropertyInfo idProperty = type.GetProperties().FirstOrDefault(x => x.GetCustomAttribute<JsonApiIdAttribute>(true) != null);
            PropertyInfo typeProperty = type.GetProperties().FirstOrDefault(x => x.GetCustomAttribute<JsonApiTypeAttribute>(true) != null);
            // A marked type property takes precedence, and the static Type on the attribute is
            // then ignored.
            if (typeProperty == null)
            {
                if (string.IsNullOrEmpty(attribute.Type))
                {
                    throw new InvalidOperationException($"Type {type} has no type specified as a static string or attribute.");
                }
                return new JsonApiTypeInfo(attribute.Type, idProperty, relationships);
            }
            return new JsonApiTypeInfo(idProperty, typeProperty, relationships);

        }
    }

}
