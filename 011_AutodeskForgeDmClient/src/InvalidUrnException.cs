namespace Autodesk.Forge.Dm.Client
{
    using Autodesk.Extensions;

    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// An exception thrown when validating input and the input is not in the correct format.
    /// </summary>
    [Serializable]
    public class InvalidUrnException : InputValidationException
    {
        public InvalidUrnException(string message)
            : base(message)
        {
        }

        public InvalidUrnException(string message, Exception exception) 
            : base(message, exception)
        {
        }

        protected InvalidUrnException(SerializationInfo info, StreamingContext context) 
            : base(info, context)
        {
        }
    }
}
