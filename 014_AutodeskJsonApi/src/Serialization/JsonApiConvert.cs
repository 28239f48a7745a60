/*
 * Maps between attributed plain objects and JSON:API resources, and between ApiDocument or
 * ApiResource models and JObject trees. Serialize turns the object into a JObject with Newtonsoft.
 * It then moves the id member, and the type member when it isn't static, out of the attributes and
 * onto the resource, and copies relationship properties that hold resource identifiers.
 * Deserialize does the reverse: attributes go back through the serializer, and id, type and
 * relationship data are set by reflection. Per-type metadata comes from one shared
 * JsonApiTypeCache, and types without the resource attribute are rejected.
 */
using System;
using System.Linq;
using Autodesk.JsonApi.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Reflection;

namespace Autodesk.JsonApi.Serialization
{
    /// <summary>
    /// This class is used to serialize objects into JsonApi documents eg:
    /// JsonApiConvert.Serialize<MyAuth>(myauth) as well as
    /// deserializing JsonApi documents into objects eg:
    /// JsonApiConvert.Deserialize<MyAuth>(document)
    /// </summary>
    public static class JsonApiConvert
    {
        /// <summary>
        /// Shared across all calls and threads; the cache locks internally, so each type's
        /// attributes are reflected once.
        /// </summary>
        private static readonly JsonApiTypeCache cache = new JsonApiTypeCache();

        public static ApiResource Serialize<T>(T obj, JsonSerializerSettings jsonSerializerSettings = null)
        {
            JsonApiTypeInfo info = GetInfo<T>();

            var apiResource = new ApiResource();
            using (var jt = new JTokenWriter())
            {
                JsonSerializer serializer = JsonSerializer.CreateDefault(jsonSerializerSettings);
                serializer.Serialize(jt, obj, typeof(T));
                // The cast assumes T serializes to a JSON object; a primitive or an array would
                // throw InvalidCastException here.
                apiResource.Attributes = (JObject)jt.Token;
            }

            if (info.HasStaticType)
            {
                apiResource.Type = info.Type;
            }
            else
            {
                // Single throws if no attribute name matches the type property case-insensitively,
                // for example when a naming setting renames it or it is ignored. It also throws if
                // more than one attribute name matches.
                JProperty typeProperty =
                    apiResource.Attributes.Properties()
                        .Single(x => x.Name.Equals(info.TypePropertyInfo?.Name, StringComparison.OrdinalIgnoreCase));
                // Removing the member keeps the type only at the resource level instead of also
                // inside attributes.
                apiResource.Attributes.Remove(typeProperty.Name);
                apiResource.Type = typeProperty.Value.ToString();
            }

            if (info.IdPropertyInfo != null)
            {
                JProperty idProperty =
                    apiResource.Attributes.Properties()
                        .Single(x => x.Name.Equals(info.IdPropertyInfo.Name, StringComparison.OrdinalIgnoreCase));
                apiResource.Attributes.Remove(idProperty.Name);
                // ToString on the JToken value gives the text of a JSON string, and gives "42" for
                // the number 42.
                apiResource.Id = idProperty.Value.ToString();
            }

            if (info.Relationships != null)
            {
                foreach (KeyValuePair<string, PropertyInfo> keyValuePair in info.Relationships)
                {
                    // A property with no getter, or whose value is not an IEnumerable of
                    // identifiers, including a null value, produces no relationship entry.
                    var resourceIdentifiers =
                        keyValuePair.Value.GetMethod?.Invoke(obj, new object[] { }) as IEnumerable<ApiResourceIdentifier>;
                    if (resourceIdentifiers != null)
                    {
                        apiResource.Relationships[keyValuePair.Key] = new ApiRelationship
                        {
                            Data = resourceIdentifiers
                        };
                    }
                    
                }
            }

            return apiResource;
        }

        /// <summary>
        /// Throws when T has a static type that differs from resource.Type; the comparison ignores
        /// case, so a static "users" matches "Users".
        /// </summary>
        public static T Deserialize<T>(
            ApiResource resource,
            JsonSerializerSettings jsonSerializerSettings = null)
        {
            JsonApiTypeInfo info = GetInfo<T>();
            if (info.HasStaticType && !string.Equals(info.Type, resource.Type, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException("Type " + info.Type + " does not match specified type on the Resource: " + resource.Type);
            }

            using (var jt = new JTokenReader(resource.Attributes))
            {
                JsonSerializer serializer = JsonSerializer.CreateDefault(jsonSerializerSettings);
                // Only the attributes feed the serializer, so the id and type must be restored
                // afterward or they stay at their defaults.
                T obj = serializer.Deserialize<T>(jt);
                if (resource.Id != null)
                {
                    // Set through reflection because serialization moved the id into resource.Id;
                    // a property without a setter is skipped.
                    info.IdPropertyInfo?.SetMethod?.Invoke(obj, new object[] { resource.Id });
                }

                if (!info.HasStaticType && resource.Type != null)
                {
                    info.TypePropertyInfo?.SetMethod?.Invoke(obj, new object[] { resource.Type });
                }

                // Only relationships named in the type's mapping and carrying non-null data are
                // assigned; unknown names are ignored.
                foreach (KeyValuePair<string, ApiRelationship> keyValuePair in resource.Relationships)
                {
                    PropertyInfo memberInfo;
                    if (info.Relationships != null && 
                        info.Relationships.TryGetValue(keyValuePair.Key, out memberInfo) && 
                        keyValuePair.Value.Data != null && memberInfo != null)
                    {
                        memberInfo.SetMethod?.Invoke(obj, new object[] { keyValuePair.Value.Data });
                    }
                }

                return obj;
            }
        }

        /// <summary>
        /// Looks up the cached metadata and turns the EMPTY sentinel for unattributed types into an
        /// exception.
        /// </summary>
        private static JsonApiTypeInfo GetInfo<T>()
        {
            Type type = typeof(T);
            JsonApiTypeInfo info = cache.GetInfo(type);
            // Reference comparison against the shared sentinel that BuildInfo returns when the
            // resource attribute is missing.
            if (info == JsonApiTypeCache.EMPTY)
            {
                throw new InvalidOperationException(
                    $"Type {type} does not have the correct attributes to be serialized as a ApiResource");
            }
            return info;
        }

        /// <summary>
        /// Writes the document into a token tree; the `as` cast returns null if the root written is
        /// not an object.
        /// </summary>
        public static JObject DocumentToJObject(ApiDocument obj)
        {
            using (var jTokenWriter = new JTokenWriter())
            {
                var jsonApiWriter = new JsonApiWriter(jTokenWriter);
                jsonApiWriter.WriteDocument(obj);
                return jTokenWriter.Token as JObject;
            }
        }

        /// <summary>
        /// Reads a document back by running JsonApiReader over a token reader on the given object;
        /// the reader starts on None, so ReadJsonApi advances it first.
        /// </summary>
        public static ApiDocument JObjectToDocument(JObject jObject)
        {
            using (var jTokenReader = new JTokenReader(jObject))
            {
                var jsonApiReader = new JsonApiReader(jTokenReader);
                return jsonApiReader.ReadJsonApi();
            }
        }

        /// <summary>
        /// Same as DocumentToJObject, but writes a single resource instead of a whole document.
        /// </summary>
        public static JObject ResourceToJObject(ApiResource obj)
        {
            using (var jTokenWriter = new JTokenWriter())
            {
                var jsonApiWriter = new JsonApiWriter(jTokenWriter);
                jsonApiWriter.WriteResource(obj);
                return jTokenWriter.Token as JObject;
            }
        }

        /// <summary>
        /// ReadResource calls Read first, which moves the fresh token reader onto the object's
        /// StartObject.
        /// </summary>
        public static ApiResource JObjectToResource(JObject jObject)
        {
            using (var jTokenReader = new JTokenReader(jObject))
            {
                var jsonApiReader = new JsonApiReader(jTokenReader);
                return jsonApiReader.ReadResource();
            }
        }
    }
}
