/*
 * Base exception for invalid input, with message, inner-exception and deserialization constructors
 * that derived exceptions chain to.
 */
using System;
using System.Runtime.Serialization;

namespace Autodesk.Extensions
{
    [Serializable]
    public class InputValidationException : Exception
    {
        public InputValidationException(string message) : base(message) { }
        public InputValidationException(string message, Exception innerException) : base(message, innerException) { }

        protected InputValidationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
