using Autodesk.Bim360.RevitAPI.Adapters;
using Autodesk.Bim360.RevitAPIUI.Adapters.Impl;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Events;

/// <summary>
/// Provides access to the DockableFrameVisibilityChangedEventArgs class.
/// </summary>
[ExcludeFromCodeCoverage]
public class DockableFrameVisibilityChangedEventArgsAdapter(Revit.UI.Events.DockableFrameVisibilityChangedEventArgs instance)
    : RevitAdapter<Revit.UI.Events.DockableFrameVisibilityChangedEventArgs>(instance), IDockableFrameVisibilityChangedEventArgs
{
    /// <inheritdoc/>
    public bool DockableFrameShown => Instance.DockableFrameShown;

    /// <inheritdoc/>
    public IDockablePaneId PaneId => new DockablePaneIdAdapter(Instance.PaneId);
}
