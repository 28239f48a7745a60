using System;
using System.Runtime.Serialization;

namespace Autodesk.Extensions
{
    /// <summary>
    /// An exception to be thrown when a candidate URN string
    /// fails to be parsed as a URN.
    /// </summary>
    [Serializable]
    [Obsolete("This class will be retired in a future iteration as part of retiring the Urn class.")]
    public class MalformedUrnException : InputValidationException
    {
        /// <summary>
        /// Creates a new instance of the Exception
        /// </summary>
        public MalformedUrnException(string message) : base(message) { }

        /// <summary>
        /// Creates a new instance of the Exception with the specified inner exception.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="exception"></param>
        public MalformedUrnException(string message, Exception exception) : base(message, exception) { }

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        protected MalformedUrnException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
