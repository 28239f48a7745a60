/*
 * Signals that the connector needs an update, using the localized DesktopConnectorRequiresUpdate
 * message. It is a separate type from the forced-update error, so callers can handle the two cases
 * apart.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Autodesk.Bim360.DesktopConnector.Issues.Resources;

namespace Autodesk.Bim360.DesktopConnector.Issues
{
    [System.Serializable]
    [ExcludeFromCodeCoverage]
    public class DesktopConnectorFacadeRequiresUpdateException : DesktopConnectorFacadeException
    {
        public DesktopConnectorFacadeRequiresUpdateException() : base(FacadeResources.DesktopConnectorRequiresUpdate)
        {}

        /// <summary>
        /// The message stays fixed, and the triggering exception is kept as InnerException for
        /// diagnostics.
        /// </summary>
        public DesktopConnectorFacadeRequiresUpdateException(System.Exception inner)
            : base(FacadeResources.DesktopConnectorRequiresUpdate, inner)
        {
        }

        [System.Obsolete(DiagnosticId = "SYSLIB0051")]
        protected DesktopConnectorFacadeRequiresUpdateException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {}
    }
}
