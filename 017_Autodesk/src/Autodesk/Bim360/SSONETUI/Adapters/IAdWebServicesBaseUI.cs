/*
 * Exposes only Login and its boolean result, so callers can be tested without the host.
 */
using Autodesk.Revit;

namespace Autodesk.Bim360.SSONETUI.Adapters
{
    /// <summary>
    /// Abstraction of a <see cref="AdWebServicesBaseUI"/> type. 
    /// This avoids DI containers having to drag in the assembly, and allows testable behavior around calling Login.
    /// </summary>
    public interface IAdWebServicesBaseUI
    {
        bool Login();
    }
}
