/*
 * Reports that the desktop connector could not be found, using the localized
 * DesktopConnectorNotFound message from FacadeResources.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Autodesk.Bim360.DesktopConnector.Issues.Resources;

namespace Autodesk.Bim360.DesktopConnector.Issues
{
    [System.Serializable]
    [ExcludeFromCodeCoverage]
    public class DesktopConnectorFacadeNotFoundException : DesktopConnectorFacadeException
    {
        public DesktopConnectorFacadeNotFoundException() : base(FacadeResources.DesktopConnectorNotFound)
        {}

        /// <summary>
        /// Use this overload when translating a connector API exception: the message stays
        /// localized and the cause is preserved in InnerException.
        /// </summary>
        public DesktopConnectorFacadeNotFoundException(System.Exception inner)
            : base(FacadeResources.DesktopConnectorNotFound, inner)
        {
        }

        [System.Obsolete(DiagnosticId = "SYSLIB0051")]
        protected DesktopConnectorFacadeNotFoundException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {}
    }
}
