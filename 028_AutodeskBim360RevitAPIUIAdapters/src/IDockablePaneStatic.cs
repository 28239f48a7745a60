namespace Autodesk.Bim360.RevitAPIUI.Adapters;

/// <summary>
/// Provides a set of static methods for querying the existence of a registered dockable pane, finding it, and returning an instance of a dockable pane.
/// </summary>
public interface IDockablePaneStatic
{
    /// <summary>
    /// Checks for the existence of a pane based on the dockable pane ID.
    /// </summary>
    /// <param name="id">The dockable pane ID.</param>
    /// <returns>Returns true if the pane exists and is registered, otherwise false.</returns>
    bool PaneExists(IDockablePaneId id);
}
