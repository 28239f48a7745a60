namespace Autodesk.Bim360.RevitAPIUI.Adapters;

/// <summary>
/// Specifies where a pane is docked in a UI application.
/// </summary>
public enum DockPosition
{
    /// <summary>
    /// Pane is docked at the top with the full width of the UI application window.
    /// </summary>
    Top = 59419,
    
    /// <summary>
    /// Pane is docked at the left side with the full height of the UI application window.
    /// </summary>
    Left = 59420,
    
    /// <summary>
    /// Pane is docked at the right side with the full height of the UI application window.
    /// </summary>
    Right = 59421,
    
    /// <summary>
    /// Pane is docked at the bottom with the full width of the UI application window.
    /// </summary>
    Bottom = 59422,
    
    /// <summary>
    /// Pane is floating in the UI application window.
    /// </summary>
    Floating = 59423,
    
    /// <summary>
    /// Pane is docked into the dockable area but is currently placed behind another pane.
    /// </summary>
    Tabbed = 59424
}
