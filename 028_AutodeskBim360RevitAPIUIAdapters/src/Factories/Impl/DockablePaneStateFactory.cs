/*
 * Creates a Revit dockable pane state with its default settings and returns it behind
 * IDockablePaneState, where callers can then set its dock position and minimum width.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPIUI.Adapters.Impl;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Factories.Impl;

/// <summary>
/// Factory class for DockablePaneState creation.
/// </summary>
[ExcludeFromCodeCoverage]
public class DockablePaneStateFactory : IDockablePaneStateFactory
{
    /// <inheritdoc/>
    public IDockablePaneState Create()
    {
        return new DockablePaneStateAdapter(new Revit.UI.DockablePaneState());
    }
}
