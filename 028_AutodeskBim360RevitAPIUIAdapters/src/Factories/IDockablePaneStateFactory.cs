namespace Autodesk.Bim360.RevitAPIUI.Adapters.Factories;

/// <summary>
/// Factory interface for DockablePaneState creation.
/// </summary>
public interface IDockablePaneStateFactory
{
    /// <summary>
    /// Creates new IDockablePaneState instance.
    /// </summary>
    /// <returns>The newly created dockable pane state.</returns>
    IDockablePaneState Create();
}
