/*
 * Contract for opening help for a given help context identifier.
 */
namespace Autodesk.Bim360.Revit.Addin.Support.Wpf.Model;

public interface IHelpLauncher
{
    void Launch(string helpContextId);
}
