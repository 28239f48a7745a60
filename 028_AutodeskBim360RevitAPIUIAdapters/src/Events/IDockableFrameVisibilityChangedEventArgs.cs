namespace Autodesk.Bim360.RevitAPIUI.Adapters.Events;

/// <summary>
/// Contains arguments that are associated with the dockable frame that reports a visibility state change in the UI application.
/// </summary>
public interface IDockableFrameVisibilityChangedEventArgs : IRevitAdapter
{
    /// <summary>
    /// Indicates whether the specified dockable widget is now shown.
    /// </summary>
    bool DockableFrameShown { get; }

    /// <summary>
    /// Returns an object that contains the pane identifier for the dockable pane used in the UI application.
    /// </summary>
    IDockablePaneId PaneId { get; }
}
