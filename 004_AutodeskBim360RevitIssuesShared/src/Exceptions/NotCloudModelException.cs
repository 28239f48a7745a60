/*
 * Serializable exception type that adds no fields, so standard Exception serialization covers it.
 */
using System;
using System.Runtime.Serialization;

namespace Autodesk.Bim360.Revit.Issues.Shared.Exceptions
{
    /// <summary>
    /// An exception that represents the fact that a cloud-only action was attempted on a non-cloud model.
    /// </summary>
    [Serializable]
    public class NotCloudModelException : Exception
    {
        /// <summary>
        /// Used by the parameterless constructor and by the constructor that takes only an inner
        /// exception.
        /// </summary>
        private const string DefaultMessage = "Attempted a cloud operation on a non-cloud model.";

        public NotCloudModelException() : base(DefaultMessage)
        {
        }

        public NotCloudModelException(string message) : base(message)
        {
        }

        public NotCloudModelException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public NotCloudModelException(Exception innerException) : this(DefaultMessage, innerException)
        {
        }

        /// <summary>
        /// Restores state through the base only, since this type stores nothing of its own.
        /// </summary>
        protected NotCloudModelException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
