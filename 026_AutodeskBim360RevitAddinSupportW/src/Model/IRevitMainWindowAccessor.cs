/*
 * Supplies the native window handle of the Revit main window.
 */
namespace Autodesk.Bim360.Revit.Addin.Support.Wpf.Model;

public interface IRevitMainWindowAccessor
{
    IntPtr MainWindowHandle { get; }
}
