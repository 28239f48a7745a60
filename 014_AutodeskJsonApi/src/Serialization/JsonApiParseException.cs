/*
 * Exception type that carries only a message, used for JSON:API parse failures.
 */
using System;

namespace Autodesk.JsonApi.Serialization
{
    public class JsonApiParseException : Exception
    {
        public JsonApiParseException(string message) : base(message)
        {
        }
    }
}
