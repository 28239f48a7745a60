/*
 * Lists the sign-in events an add-in can receive, with GetId giving the observer's Guid and
 * AboutToLogout returning a boolean the host receives.
 */
using System;

namespace Autodesk.Bim360.SSONETUI.Adapters
{
    /// <summary>
    /// Abstraction of a Autodesk.Revit AdWebServicesObserver type. 
    /// This avoids DI containers having to drag in the assembly, and allows developers to mock the methods.
    /// </summary>
    public interface IAdWebServicesObserver
    {
        Guid GetId();
        void LoggedIn();
        void LoggedOut();
        void AccountCreated();
        void TokenRefreshed();
        void ServerChanged();
        bool AboutToLogout();
        void LoggingOut();
    }
}
