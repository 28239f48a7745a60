/*
 * Input validation exception that also records the name of the offending parameter. The name
 * survives binary serialization because GetObjectData writes it under the "ParameterName" key and
 * the protected constructor reads it back from that key.
 */
using System;
using System.Runtime.Serialization;

namespace Autodesk.Extensions
{
    [Serializable]
    public class InputParameterValidationException : InputValidationException
    {
        public InputParameterValidationException(string message, string parameterName) : base(message)
        {
            Check.IsNotNull(parameterName, nameof(parameterName));
            ParameterName = parameterName;
        }

        public InputParameterValidationException(string message, string parameterName, Exception innerException) : base(
            message, innerException)
        {
            Check.IsNotNull(parameterName, nameof(parameterName));
            ParameterName = parameterName;
        }

        protected InputParameterValidationException(SerializationInfo info, StreamingContext context) : base(info,
            context)
        {
            Check.IsNotNull(info, nameof(info));
            // The key must match the one written in GetObjectData, or GetValue throws during
            // deserialization.
            ParameterName = (string)info.GetValue("ParameterName", typeof(string));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Check.IsNotNull(info, nameof(info));
            info.AddValue("ParameterName", ParameterName);
            // Calls the base so that the message and inner exception are saved along with the
            // name.
            base.GetObjectData(info, context);
        }

        public string ParameterName { get; }
    }
}
