/*
 * Represents the connector-not-running state. Its message is the localized
 * DesktopConnectorNotRunning text, with an optional inner exception for the cause.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Autodesk.Bim360.DesktopConnector.Issues.Resources;

namespace Autodesk.Bim360.DesktopConnector.Issues
{
    [System.Serializable]
    [ExcludeFromCodeCoverage]
    public class DesktopConnectorFacadeNotRunningException : DesktopConnectorFacadeException
    {
        public DesktopConnectorFacadeNotRunningException() : base(FacadeResources.DesktopConnectorNotRunning)
        {}

        public DesktopConnectorFacadeNotRunningException(System.Exception inner)
            : base(FacadeResources.DesktopConnectorNotRunning, inner)
        {
        }

        /// <summary>
        /// Deserialization hook for the legacy formatter. It only forwards to the base type and
        /// adds no fields of its own.
        /// </summary>
        [System.Obsolete(DiagnosticId = "SYSLIB0051")]
        protected DesktopConnectorFacadeNotRunningException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {}
    }
}
