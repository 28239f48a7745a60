using Autodesk.Bim360.RevitAPI.Adapters.ApplicationServices;

namespace Autodesk.Bim360.RevitAPIUI.Adapters;

/// <summary>
/// Provides access to the UIApplication.
/// </summary>
public interface IUIApplication
{
    /// <summary>
    /// Gets the active UI document.
    /// </summary>
    IUIDocument ActiveUIDocument { get; }
    
    /// <summary>
    /// Gets the active Autodesk.Revit.ApplicationServices.Application.
    /// </summary>
    IApplication Application { get; }
    
    /// <summary>
    /// Retrieves the IDockablePane object for a registered pane that contains an associated DockablePaneId.
    /// </summary>
    /// <param name="id">The identifier of the dockable pane.</param>
    /// <returns>The dockable pane.</returns>
    IDockablePane GetDockablePane(IDockablePaneId id); 

    /// <summary>
    /// Gets the main Window handle (HWND) of Autodesk.Revit.UI.UIApplication.
    /// </summary>
    IntPtr MainWindowHandle { get; }
    
    /// <summary>
    /// Indicates whether the object is still valid.
    /// </summary>
    bool IsValidObject { get; }
}
