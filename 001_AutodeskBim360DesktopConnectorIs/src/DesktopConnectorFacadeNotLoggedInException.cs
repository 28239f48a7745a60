/*
 * Signals that the connector user is not signed in. The message always comes from
 * FacadeResources.DesktopConnectorNotLoggedIn, whichever constructor is used.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Autodesk.Bim360.DesktopConnector.Issues.Resources;

namespace Autodesk.Bim360.DesktopConnector.Issues
{
    [System.Serializable]
    [ExcludeFromCodeCoverage]
    public class DesktopConnectorFacadeNotLoggedInException : DesktopConnectorFacadeException
    {
        public DesktopConnectorFacadeNotLoggedInException() : base(FacadeResources.DesktopConnectorNotLoggedIn)
        {}

        /// <summary>
        /// Wraps a lower-level exception as InnerException, so callers can catch this one type for
        /// the signed-out state whatever the original failure was.
        /// </summary>
        public DesktopConnectorFacadeNotLoggedInException(System.Exception inner)
            : base(FacadeResources.DesktopConnectorNotLoggedIn, inner)
        {
        }

        [System.Obsolete(DiagnosticId = "SYSLIB0051")]
        protected DesktopConnectorFacadeNotLoggedInException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {}
    }
}
