/*
 * Wraps a caller's observer in the host's observer interface so the host can deliver sign-in
 * events to it, with every member passing straight through and returning any result unchanged.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.SSONETUI.Adapters.Impl
{
    [ExcludeFromCodeCoverage]
    public class AdWebServicesObserverAdapter : Revit.SSONET.IAdWebServicesObserver
    {
        private readonly IAdWebServicesObserver _input;

        public AdWebServicesObserverAdapter(IAdWebServicesObserver input)
        {
            // Rejecting null here lets every forwarding member call _input without a check.
            _input = input ?? throw new ArgumentNullException(nameof(input));
        }

        public Guid GetId()
        {
            return _input.GetId();
        }

        public void LoggedIn()
        {
            _input.LoggedIn();
        }

        public void LoggedOut()
        {
            _input.LoggedOut();
        }

        public void AccountCreated()
        {
            _input.AccountCreated();
        }

        public void TokenRefreshed()
        {
            _input.TokenRefreshed();
        }

        public void ServerChanged()
        {
            _input.ServerChanged();
        }

        /// <summary>
        /// The caller's answer goes back to the host unchanged.
        /// </summary>
        public bool AboutToLogout()
        {
            return _input.AboutToLogout();
        }

        public void LoggingOut()
        {
            _input.LoggingOut();
        }
    }
}
