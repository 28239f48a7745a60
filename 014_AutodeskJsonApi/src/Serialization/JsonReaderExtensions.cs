/*
 * Formats JsonReader failures with the reader's current location, and reads the current token's
 * value as a string or fails with that location.
 */
using Newtonsoft.Json;

namespace Autodesk.JsonApi.Serialization
{
    /// <summary>
    /// Helpers that <see cref="JsonApiReader"/> uses to read values and report where parsing failed.
    /// </summary>
    public static class JsonReaderExtensions
    {
        public static string GetReaderPositionInformation(this JsonReader reader)
        {
            return reader is IJsonLineInfo lineInfo && lineInfo.HasLineInfo()
                ? $"Line {lineInfo.LineNumber}, position {lineInfo.LinePosition}, path '{reader.Path}'"
                : $"Path '{reader.Path}'";
        }

        public static string GetStringValue(this JsonReader reader, string errorMessage)
        {
            // Value is null on tokens such as StartObject or Null, which therefore throw; numbers
            // and booleans become their ToString text.
            if (reader.Value == null)
            {
                throw new JsonApiParseException($"{reader.GetReaderPositionInformation()}: {errorMessage}");
            }
            return reader.Value.ToString();
        }

        /// <summary>
        /// These return the exception rather than throw it, so callers write throw
        /// reader.GetJsonParseException().
        /// </summary>
        public static JsonApiParseException GetJsonParseException(this JsonReader reader)
        {
            return new JsonApiParseException($"{reader.GetReaderPositionInformation()}: Unexpected token {reader.TokenType}");
        }

        public static JsonApiParseException GetJsonApiParseException(this JsonReader reader, string propertyName)
        {
            return new JsonApiParseException($"{reader.GetReaderPositionInformation()}: Unexpected property \"{propertyName}\"");
        }
    }
}
