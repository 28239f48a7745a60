/*
 * Builds a Revit dockable pane identifier from the given Guid and returns it wrapped as
 * IDockablePaneId.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPIUI.Adapters.Impl;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Factories.Impl;

/// <summary>
/// Factory class for DockablePaneId creation.
/// </summary>
[ExcludeFromCodeCoverage]
public class DockablePaneIdFactory : IDockablePaneIdFactory
{
    /// <inheritdoc/>
    public IDockablePaneId Create(Guid guid)
    {
        // Each call creates a new Revit identifier, even when the same Guid is passed again.
        return new DockablePaneIdAdapter(new Revit.UI.DockablePaneId(guid));
    }
}
