/*
 * Wraps the connector API's not-installed exception in the facade's error type, with a localized
 * message built from the install location that exception reports. There is no parameterless
 * constructor, because the message cannot be formed without the inner exception.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Autodesk.Bim360.DesktopConnector.Issues.Resources;
using Autodesk.DesktopConnector.API;

namespace Autodesk.Bim360.DesktopConnector.Issues
{
    [System.Serializable]
    [ExcludeFromCodeCoverage]
    public class DesktopConnectorFacadeNotInstalledException : DesktopConnectorFacadeException
    {
        public DesktopConnectorFacadeNotInstalledException(DesktopConnectorNotInstalledException inner)
            : base(string.Format(FacadeResources.DesktopConnectorNotInstalled, CheckInner(inner).InstallLocation, System.Globalization.CultureInfo.CurrentUICulture), inner)
        {
        }

        /// <summary>
        /// Runs inside the base-constructor arguments, so a null inner throws ArgumentNullException
        /// before InstallLocation is read. It returns its argument unchanged so the check can sit
        /// inline.
        /// </summary>
        private static T CheckInner<T>(T inner) where T : System.Exception
        {
            if (inner == null)
            {
                throw new ArgumentNullException(nameof(inner));
            }

            return inner;
        }

        [Obsolete(DiagnosticId = "SYSLIB0051")]
        protected DesktopConnectorFacadeNotInstalledException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {}
    }
}
