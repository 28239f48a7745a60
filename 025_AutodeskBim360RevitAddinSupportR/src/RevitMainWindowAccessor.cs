/*
 * Exposes the main window handle of the UI application given at construction, read from that
 * application on each access rather than cached.
 */
using Autodesk.Bim360.Revit.Addin.Support.Wpf.Model;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

internal class RevitMainWindowAccessor : IRevitMainWindowAccessor
{
    private readonly IUIApplication _currentApp;

    public RevitMainWindowAccessor(IUIApplication currentApp)
    {
        Check.IsNotNull(currentApp, nameof(currentApp));
        _currentApp = currentApp;
    }

    public nint MainWindowHandle => _currentApp.MainWindowHandle;
}
