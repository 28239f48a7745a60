/*
 * Opens help, optionally for a specific help id that defaults to null.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Helpers;

public interface IHelpLauncher
{
    void Launch(string helpId = null);
}
