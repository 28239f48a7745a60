/*
 * Reports that cloud file properties were not found. Only the parameterless constructor is public;
 * the protected message constructors let subclasses supply their own text while remaining
 * catchable as this type.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Autodesk.Bim360.DesktopConnector.Issues.Resources;

namespace Autodesk.Bim360.DesktopConnector.Issues
{
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class FileForgePropertiesNotFoundException : DesktopConnectorFacadeException
    {
        /// <summary>
        /// Chains to the protected message constructor with the localized
        /// FileForgePropertiesNotFound text.
        /// </summary>
        public FileForgePropertiesNotFoundException() : this(FacadeResources.FileForgePropertiesNotFound) { }

        protected FileForgePropertiesNotFoundException(string message) : base(message) { }

        protected FileForgePropertiesNotFoundException(string message, Exception inner) : base(message, inner) { }

        [Obsolete(DiagnosticId = "SYSLIB0051")]
        protected FileForgePropertiesNotFoundException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext) { }
    }
}
