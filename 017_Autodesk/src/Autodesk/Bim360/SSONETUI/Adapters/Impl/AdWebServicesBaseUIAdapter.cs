/*
 * Forwards Login to the host's UI web-services instance, fetched anew on each call, and returns
 * its result.
 */
using Autodesk.Revit;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.SSONETUI.Adapters.Impl
{
    [ExcludeFromCodeCoverage]
    public class AdWebServicesBaseUIAdapter : Adapters.IAdWebServicesBaseUI
    {
        private static Revit.AdWebServicesBaseUI Instance => Revit.AdWebServicesBaseUI.GetInstance();

        public bool Login()
        {
            return Instance.Login();
        }
    }
}
