namespace Autodesk.Bim360.RevitAPIUI.Adapters;

/// <summary>
/// Defines a way for incrementally building a dockable pane.
/// </summary>
public interface IDockablePaneProvider
{
    /// <summary>
    /// Provides a container for setting the content and initial properties of the dockable pane.
    /// </summary>
    /// <param name="data">The container for setting the content, initial state and other properties of the pane.</param>
    void SetupDockablePane(IDockablePaneProviderData data);
}
