/*
 * Maps an exception raised while loading the active model to a ModelError. Its type is a fixed
 * code string chosen by the exception's runtime type, and its message is the exception's own
 * message, passed through unchanged.
 */
using System;
using Autodesk.Bim360.DesktopConnector.Issues;
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision.DTO;
using Autodesk.Bim360.Revit.Issues.Shared.Exceptions;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.ModelProvision
{
    public class ModelErrorsFactory : IModelErrorsFactory
    {
        public ModelError CreateError(Exception exception)
        {
            Check.IsNotNull(exception, nameof(exception));

            return new ModelError(GetErrorType(exception), exception.Message);
        }

        /// <summary>
        /// Arms are tried from top to bottom and the first match wins, so a type listed earlier
        /// takes precedence over any base type listed below it. Any exception that matches no
        /// listed type gets "Unknown", and several exception types can share one code, as the
        /// update and not-found arms do.
        /// </summary>
        private static string GetErrorType(Exception exception) => exception switch
        {
            DocumentPathNullOrEmptyException => "DocumentNotSaved",
            NotCloudModelException => "NotCloudModel",
            DesktopConnectorFacadeNotInstalledException => "DesktopConnectorNotInstalled",
            DesktopConnectorFacadeNotRunningException => "DesktopConnectorNotRunning",
            DesktopConnectorFacadeNotLoggedInException => "DesktopConnectorNotLoggedIn",
            DesktopConnectorFacadeRequiresUpdateException or DesktopConnectorFacadeApiRequiresUpdateException
                or DesktopConnectorFacadeForcedUpdateException => "DesktopConnectorRequiresUpdate",
            DesktopConnectorFacadeNoDriveException => "DesktopConnectorNoDrive",
            DesktopConnectorFacadeNotFoundException or FileForgePropertiesNotFoundException => "ModelNotFound",
            DesktopConnectorFacadeException => "DesktopConnectorError",
            ForgeApiException => "CloudServiceError",
            TimeoutException => "Timeout",
            _ => "Unknown",
        };
    }
}
