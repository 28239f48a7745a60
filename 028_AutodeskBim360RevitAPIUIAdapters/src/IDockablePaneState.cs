namespace Autodesk.Bim360.RevitAPIUI.Adapters;

/// <summary>
/// Defines a way of managing a description of the initial state of a dockable pane when it is first made visible in the UI application.
/// </summary>
public interface IDockablePaneState : IRevitAdapter
{
    /// <summary>
    /// Specifies where a pane is docked in a UI application.
    /// </summary>
    DockPosition DockPosition { get; set; }

    /// <summary>
    /// Specifies the minimum width of the dockable pane.
    /// </summary>
    int MinimumWidth { get; set; }
}
