/*
 * Wraps a Revit dockable pane id and gives it value equality by Guid, so adapters over different
 * Revit objects with the same Guid compare equal and hash alike.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Impl;

[ExcludeFromCodeCoverage]
public sealed class DockablePaneIdAdapter : RevitAdapter<Revit.UI.DockablePaneId>, IDockablePaneId, IEquatable<IDockablePaneId>
{
    public DockablePaneIdAdapter(Revit.UI.DockablePaneId instance) : base(instance)
    {
    }

    public Guid Guid => Instance.Guid;

    #region IEquatable , and other Members

    public bool Equals(IDockablePaneId? other)
    {
        // A null argument gives false; any IDockablePaneId with a matching Guid counts as equal,
        // not only this class.
        return other?.Guid.Equals(Guid) ?? false;
    }

    public override bool Equals(object? obj)
    {
        // Non-adapter objects become null here, so the result is false.
        var vOther = obj as DockablePaneIdAdapter;

        return Equals(vOther);
    }

    public override int GetHashCode()
    {
        return Guid.GetHashCode();
    }

    public static bool operator ==(DockablePaneIdAdapter? one, object? two)
    {
        // Null on the left equals only null; otherwise Equals(object) decides.
        return one?.Equals(two) ?? two is null;
    }

    public static bool operator !=(DockablePaneIdAdapter? one, object? two)
    {
        return !(one?.Equals(two) ?? two is null);
    }

    #endregion
}
