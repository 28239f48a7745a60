using Autodesk.Bim360.RevitAPIUI.Adapters;
using System;
namespace Autodesk.Bim360.Revit.Issues.Addin.UI;

// All dockable panes in the RCW need to implement this custom interface to supplement the standard
// interface in the Revit SDK. This was added after noticing that some revit extensions can have a
// plethora of panes and being able to tell the framework to only load those panes with which the
// particular add-in is associated is helpful to avoid unnecessary issues with connectivity, browser
// configuration, and overall pane management.
public interface IRiaDockablePane : IDockablePane, IDockablePaneProvider
{
    event EventHandler Reloading;

    int MinWidth { get; }
    IDockablePaneId Id { get; }
    bool IsVisible { get; }
    bool HasBeenLoaded { get; }

    void Load();
    void Reload();
    void Unload();
}
