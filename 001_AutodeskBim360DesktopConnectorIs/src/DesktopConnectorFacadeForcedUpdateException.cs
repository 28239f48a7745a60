/*
 * Signals that the desktop connector demands a forced update. Its message is the localized
 * FacadeResources.DesktopConnectorForcedUpdate text, and it can optionally carry the underlying
 * connector failure as InnerException.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Autodesk.Bim360.DesktopConnector.Issues.Resources;

namespace Autodesk.Bim360.DesktopConnector.Issues
{
    [System.Serializable]
    [ExcludeFromCodeCoverage]
    public class DesktopConnectorFacadeForcedUpdateException : DesktopConnectorFacadeException
    {
        public DesktopConnectorFacadeForcedUpdateException() : base(FacadeResources.DesktopConnectorForcedUpdate)
        {}

        /// <summary>
        /// Keeps the original connector exception as InnerException, so callers can catch the
        /// facade type and still inspect the root cause.
        /// </summary>
        public DesktopConnectorFacadeForcedUpdateException(System.Exception inner)
            : base(FacadeResources.DesktopConnectorForcedUpdate, inner)
        {
        }

        [System.Obsolete(DiagnosticId = "SYSLIB0051")]
        protected DesktopConnectorFacadeForcedUpdateException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {}
    }
}
