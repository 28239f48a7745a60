/*
 * Contract giving the current Revit application adapter.
 */
using Autodesk.Bim360.RevitAPI.Adapters.ApplicationServices;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit
{
    public interface IRevitCurrentApplicationProvider
    {
        IApplication Current { get; }
    }
}
