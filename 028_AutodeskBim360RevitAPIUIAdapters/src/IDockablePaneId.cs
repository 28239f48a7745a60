namespace Autodesk.Bim360.RevitAPIUI.Adapters;

/// <summary>
/// Represents a unique identifier used to access a dockable pane in a UI application.
/// </summary>
public interface IDockablePaneId : IRevitAdapter, IEquatable<IDockablePaneId>
{
    /// <summary>
    /// The globally unique identifier for a dockable pane in a UI application.
    /// </summary>
    Guid Guid { get; }
}
