using Autodesk.Bim360.RevitAPIUI.Adapters.Impl;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Factories;

/// <summary>
/// Factory interface for DockablePaneId creation.
/// </summary>
public interface IDockablePaneIdFactory
{
    /// <summary>
    /// Creates new IDockablePaneId object.
    /// </summary>
    /// <param name="guid">The guid.</param>
    /// <returns>The newly created dockable pane identifier.</returns>
    IDockablePaneId Create(Guid guid);
}
