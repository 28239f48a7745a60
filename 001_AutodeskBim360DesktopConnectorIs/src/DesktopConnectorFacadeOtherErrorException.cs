/*
 * Facade error whose message is always the localized DesktopConnectorOtherError text, with an
 * optional underlying exception.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Autodesk.Bim360.DesktopConnector.Issues.Resources;

namespace Autodesk.Bim360.DesktopConnector.Issues
{
    [System.Serializable]
    [ExcludeFromCodeCoverage]
    public class DesktopConnectorFacadeOtherErrorException : DesktopConnectorFacadeException
    {
        public DesktopConnectorFacadeOtherErrorException() : base(FacadeResources.DesktopConnectorOtherError)
        {}

        /// <summary>
        /// Pass the connector's own exception here, so its stack trace and details survive in
        /// InnerException while callers see the localized facade message.
        /// </summary>
        public DesktopConnectorFacadeOtherErrorException(System.Exception inner)
            : base(FacadeResources.DesktopConnectorOtherError, inner)
        {
        }

        [System.Obsolete(DiagnosticId = "SYSLIB0051")]
        protected DesktopConnectorFacadeOtherErrorException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {}
    }
}
