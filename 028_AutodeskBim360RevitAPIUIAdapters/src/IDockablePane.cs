namespace Autodesk.Bim360.RevitAPIUI.Adapters;

/// <summary>
/// Represents behavior interface for a pane that can be docked in a UI application.
/// </summary>
public interface IDockablePane
{
    /// <summary>
    /// Hides the dockable pane from the display.
    /// </summary>
    void Hide();

    /// <summary>
    /// Indicates whether this dockable pane is currently visible.
    /// </summary>
    /// <returns>Returns true if the pane is shown (in either its docked or floating states), otherwise false.</returns>
    bool IsShown();

    /// <summary>
    /// Displays the dockable pane.
    /// </summary>
    void Show();
}
