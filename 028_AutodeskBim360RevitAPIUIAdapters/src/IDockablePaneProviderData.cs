using System.Windows;

namespace Autodesk.Bim360.RevitAPIUI.Adapters;

/// <summary>
/// Contains the data properties used by the dockable pane provider to build an instance of a dockable pane.
/// </summary>
public interface IDockablePaneProviderData : IRevitAdapter
{
    /// <summary>
    /// Provides help on the dockable pane to the IExternalServer.
    /// </summary>
    IContextualHelp ContextualHelp { get; set; }

    /// <summary>
    /// The Framework Element object that represents top-level element being hosted in a dockable pane. Is null if a FrameworkElementCreator instance is specified.
    /// </summary>
    FrameworkElement FrameworkElement { get; set; }

    /// <summary>
    /// The Framework Element Creator object that creates the top-level element being hosted in a dockable pane. Is null if a FrameworkElement instance is specified.
    /// </summary>
    IFrameworkElementCreator FrameworkElementCreator { get; set; }
    
    /// <summary>
    /// Describes the initial state of a dockable pane when it is first made visible in the UI application.
    /// </summary>
    IDockablePaneState InitialState { get; set; }
    
    /// <summary>
    /// Specifies whether the dockable pane is being displayed when first installed.
    /// </summary>
    bool VisibleByDefault { get; set; }
}
