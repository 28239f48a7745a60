/*
 * Serializes Maybe<T> values as their contained value or JSON null, and reads them back the same
 * way. A MaybeHelper is built once per closed Maybe type and cached in a dictionary shared by all
 * calls on this converter. CanConvert, WriteJson and ReadJson all go through GetHelper.
 */
namespace Autodesk.Extensions.Json.Converters
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using Autodesk.Extensions.Json;
    using Newtonsoft.Json;

    [Obsolete("This class will be retired in a future iteration. Prefer C# 8 nullable functionality.")]
    public class JsonMaybeConverter : JsonConverter
    {
        /// <summary>
        /// Keyed by closed type, e.g. Maybe&lt;int&gt; and Maybe&lt;string&gt; each get their own
        /// helper; guarded by a lock.
        /// </summary>
        private readonly Dictionary<Type, MaybeHelper> helpers = new Dictionary<Type, MaybeHelper>();

        public override void WriteJson(JsonWriter writer, object? value, JsonSerializer serializer)
        {
            Check.IsNotNull(writer, nameof(writer));
            Check.IsNotNull(serializer, nameof(serializer));

            if (value is null)
            {
                writer.WriteNull();
                return;
            }

            var helper = this.GetHelper(value.GetType());
            if (!helper.HasValue)
            {
                throw new InvalidOperationException();
            }

            if (helper.Value.HasValue(value))
            {
                // Serializing as MaybedType lets the serializer's own settings and converters
                // handle the inner value.
                serializer.Serialize(writer, helper.Value.GetContainedValue(value), helper.Value.MaybedType);
            }
            else
            {
                writer.WriteNull();
            }
        }

        public override object? ReadJson(JsonReader reader, Type objectType, object? existingValue, JsonSerializer serializer)
        {
            Check.IsNotNull(reader, nameof(reader));
            Check.IsNotNull(serializer, nameof(serializer));

            var helper = this.GetHelper(objectType);
            if (!helper.HasValue)
            {
                throw new InvalidOperationException();
            }
            
            // A JSON null becomes an empty Maybe, not a null reference.
            if(reader.TokenType == JsonToken.Null)
            {
                return helper.Value.EmptyMaybe;
            }

            // The token is read as the inner type, then wrapped through the type's one-argument
            // constructor.
            var maybed = serializer.Deserialize(reader, helper.Value.MaybedType);

            return helper.Value.CreateMaybe(maybed);
        }

        public override bool CanConvert(Type objectType)
        {
            Check.IsNotNull(objectType, nameof(objectType));

            return !(this.GetHelper(objectType).HasValue == false);
        }

        private Maybe<MaybeHelper> GetHelper(Type type)
        {
            // Only closed Maybe<> types qualify; anything else, including other generic types,
            // gets an empty result.
            if (
                !type.GetTypeInfo().IsGenericType ||
                type.GetGenericTypeDefinition() != typeof(Maybe<>))
            {
                return Maybe.Empty<MaybeHelper>();
            }

            MaybeHelper helper;
            // The lock makes lookup and insert one step, so concurrent callers never add the same
            // type twice.
            lock (this.helpers)
            {
                if (!this.helpers.TryGetValue(type, out helper))
                {
                    helper = new MaybeHelper(type);
                    this.helpers.Add(type, helper);
                }
            }
            return helper;
        }
    }
}
