using System;
using Autodesk.Bim360.RevitAPI.Adapters;
using Autodesk.Bim360.RevitAPI.Adapters.ApplicationServices;
using Autodesk.Bim360.RevitAPIUI.Adapters.Events;

namespace Autodesk.Bim360.RevitAPIUI.Adapters;

/// <summary>
/// Interface for controlled application.
/// </summary>
public interface IUIControlledApplication : IRevitAdapter
{
    /// <summary>
    /// Gets <see cref="IControlledApplication"/>.
    /// </summary>
    IControlledApplication ControlledApplication { get; }
    
    /// <summary>
    /// Creates a custom panel in a ribbon tab of the Autodesk Revit user interface.
    /// </summary>
    /// <param name="tabName">Name of the ribbon tab.</param>
    /// <param name="panelName">Name of the custom panel.</param>
    /// <returns>If the specified panel is successfully created, return IRibbonPanel object.</returns>
    IRibbonPanel CreateRibbonPanel(string tabName, string panelName);

    /// <summary>
    /// Creates a custom panel in a new ribbon tab.
    /// </summary>
    /// <param name="panelName">Name of the custom panel.</param>
    /// <returns>If the specified panel is successfully created, return IRibbonPanel object.</returns>
    IRibbonPanel CreateRibbonPanel(string panelName);

    /// <summary>
    /// Creates a new custom ribbon tab in Autodesk.Revit.UI.UIApplication.
    /// </summary>
    /// <param name="tabName">Name of the ribbon tab.</param>
    void CreateRibbonTab(string tabName);

    /// <summary>
    /// Occurs when a dockable pane is hidden or shown in the Revit user interface.
    /// </summary>
    event EventHandler<IDockableFrameVisibilityChangedEventArgs> DockableFrameVisibilityChanged;

    /// <summary>
    /// Occurs when Revit is running but has no pending commands or events to execute.
    /// </summary>
    event EventHandler<IIdlingEventArgs> Idling;
        
    /// <summary>
    /// Creates and associates a dockable pane with a created unique identifier.
    /// </summary>
    /// <param name="id">The identifier for the pane.</param>
    /// <param name="title">The string title of the dockable pane.</param>
    /// <param name="provider">The implementation that gives the functionality to create the dockable pane.</param>
    void RegisterDockablePane(IDockablePaneId id, string title, IDockablePaneProvider provider);

    /// <summary>
    /// Occurs when a new view is activated in the Revit user interface.
    /// </summary>
    event EventHandler<IViewActivatedEventArgs> ViewActivated;

    /// <summary>
    /// Occurs before the current view changes in the Revit user interface.
    /// </summary>
    event EventHandler<Events.IViewActivatingEventArgs> ViewActivating;
}
