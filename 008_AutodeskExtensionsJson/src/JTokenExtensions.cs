/*
 * Classifies Newtonsoft tokens into the six JSON value kinds and compares tokens by JSON meaning
 * rather than by token class. JsonType folds richer token types such as Date or Guid into String,
 * and Integer or Float into Number. JsonEquals compares these kinds first, then recurses through
 * arrays element by element and objects key by key. JTokenEquality handles keys missing from the
 * second object, and unsupported token kinds throw InputValidationException.
 */
namespace Autodesk.Extensions.Json
{
    using System.Diagnostics.CodeAnalysis;
    using Newtonsoft.Json.Linq;

    public static class JTokenExtensions
    {
        /// <summary>
        /// Gets a value indicating whether this instance has a value or not.
        /// </summary>
        /// <returns>true if the token is null or a JSON null; otherwise, false.</returns>
        public static bool IsNull(this JToken source)
        {
            return source is null || source.Type == JTokenType.Null;
        }

        public static bool IsNotNull(this JToken source)
        {
            return !source.IsNull();
        }

        /// <summary>
        /// Converts to a <see cref="JsonDataType"/>.
        /// </summary>
        /// <exception cref="InputValidationException">Thrown if the Json Token is not one of the standard JSON types</exception>
        public static JsonDataType JsonType(this JToken source)
        {
            // A C# null reference is reported as Null before Type is read, so callers may pass
            // null.
            if (source.IsNull())
            {
                return JsonDataType.Null;
            }

            switch (source.Type)
            {
                case JTokenType.Null:
                    return JsonDataType.Null;
                case JTokenType.Boolean:
                    return JsonDataType.Boolean;
                // Integer and Float merge, so 1 and 1.0 have the same kind.
                case JTokenType.Float:
                case JTokenType.Integer:
                    return JsonDataType.Number;
                case JTokenType.String:
                case JTokenType.TimeSpan:
                case JTokenType.Date:
                case JTokenType.Guid:
                case JTokenType.Uri:
                    return JsonDataType.String;
                case JTokenType.Array:
                    return JsonDataType.Array;
                case JTokenType.Object:
                    return JsonDataType.Object;

                // None, and every other kind such as Comment, Property, Bytes or Raw, is not a
                // plain JSON value.
                case JTokenType.None:
                default:
                    throw new InputValidationException($"not a valid JSON type: {source.Type}");
            }
        }

        public static bool JsonEquals(this JToken a, JToken b)
        {
            Check.IsNotNull(a, nameof(a));
            Check.IsNotNull(b, nameof(b));

            // Kinds must match first, so the string "1" and the number 1 are unequal even though
            // their text matches.
            if (a.JsonType() != b.JsonType())
            {
                return false;
            }

            var jsonType = a.JsonType();
            switch (jsonType)
            {
                case JsonDataType.Null:
                    return true;
                case JsonDataType.Boolean:
                    var aBoolean = a.Value<bool>();
                    var bBoolean = b.Value<bool>();
                    return aBoolean == bBoolean;
                case JsonDataType.Number:
                    // Two integers compare exactly; otherwise both sides are read as double, so 1
                    // and 1.0 compare equal.
                    if (a.Type == JTokenType.Integer && b.Type == JTokenType.Integer)
                        return JToken.DeepEquals(a, b);
                    var aNum = a.Value<double>();
                    var bNum = b.Value<double>();
                    return aNum == bNum;
                case JsonDataType.String:
                    var aString = a.Value<string>();
                    var bString = b.Value<string>();
                    return aString == bString;
                case JsonDataType.Array:
                    var aArr = (JArray)a;
                    var bArr = (JArray)b;

                    // Arrays are ordered: [1,2] and [2,1] have equal counts but differ at index 0.
                    if (aArr.Count != bArr.Count)
                        return false;

                    for (var i = 0; i < aArr.Count; i++)
                    {
                        if (!aArr[i].JsonEquals(b: bArr[i]))
                            return false;
                    }
                    return true;
                case JsonDataType.Object:
                    var aObj = (JObject)a;
                    var bObj = (JObject)b;

                    // With equal counts, checking every key of a against b is enough to show the
                    // key sets match.
                    if (aObj.Count != bObj.Count)
                        return false;

                    foreach (var pair in aObj)
                    {
                        var left = pair.Value;
                        // The indexer returns null for a key that b lacks, which JTokenEquality
                        // turns into false; a JSON null value in a is a token, not a null
                        // reference.
                        var right = bObj[pair.Key];

                        if (!JTokenEquality(left, right))
                            return false;
                    }
                    return true;
                default:
                    throw new InputValidationException($"not a valid JSON type: {a.JsonType()}");
            }
        }

        [ExcludeFromCodeCoverage]
        private static bool JTokenEquality(JToken? lhs, JToken? rhs)
        {
            if (lhs is null && rhs is null)
            {
                return true;
            }

            if (lhs is null || rhs is null)
            {
                return false;
            }

            return JsonEquals(lhs, rhs);
        }
    }
}
