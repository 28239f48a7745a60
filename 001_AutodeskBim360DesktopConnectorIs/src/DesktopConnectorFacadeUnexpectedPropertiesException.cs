/*
 * Facade error for unexpected connector properties. Its message is the localized
 * DesktopConnectorUnexpectedProperties text, and it can optionally wrap the exception that exposed
 * the problem.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Autodesk.Bim360.DesktopConnector.Issues.Resources;

namespace Autodesk.Bim360.DesktopConnector.Issues
{
    [System.Serializable]
    [ExcludeFromCodeCoverage]
    public class DesktopConnectorFacadeUnexpectedPropertiesException : DesktopConnectorFacadeException
    {
        /// <summary>
        /// Parameterless form for when the facade detects the problem itself and has no underlying
        /// exception to attach.
        /// </summary>
        public DesktopConnectorFacadeUnexpectedPropertiesException() : base(FacadeResources.DesktopConnectorUnexpectedProperties)
        {}

        public DesktopConnectorFacadeUnexpectedPropertiesException(System.Exception inner)
            : base(FacadeResources.DesktopConnectorUnexpectedProperties, inner)
        {
        }

        [System.Obsolete(DiagnosticId = "SYSLIB0051")]
        protected DesktopConnectorFacadeUnexpectedPropertiesException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {}
    }
}
