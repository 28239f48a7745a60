/*
 * Represents the connector's no-drive state. Every public constructor uses the fixed localized
 * DesktopConnectorNoDrive message, so callers cannot supply their own text.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Autodesk.Bim360.DesktopConnector.Issues.Resources;

namespace Autodesk.Bim360.DesktopConnector.Issues
{
    [System.Serializable]
    [ExcludeFromCodeCoverage]
    public class DesktopConnectorFacadeNoDriveException : DesktopConnectorFacadeException
    {
        public DesktopConnectorFacadeNoDriveException() : base(FacadeResources.DesktopConnectorNoDrive)
        {}

        public DesktopConnectorFacadeNoDriveException(System.Exception inner)
            : base(FacadeResources.DesktopConnectorNoDrive, inner)
        {
        }

        /// <summary>
        /// Serialization constructor for the legacy formatter path. Its Obsolete attribute carries
        /// SYSLIB0051, the diagnostic .NET 8 raises for this pattern.
        /// </summary>
        [System.Obsolete(DiagnosticId = "SYSLIB0051")]
        protected DesktopConnectorFacadeNoDriveException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {}
    }
}
