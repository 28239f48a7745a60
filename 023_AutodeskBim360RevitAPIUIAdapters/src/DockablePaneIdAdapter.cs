using Autodesk.Bim360.RevitAPI.Adapters;
using DB = Autodesk.Revit.UI;
using System;
using System.Linq;

namespace Autodesk.Bim360.RevitAPIUI.Adapters
{
    /// <summary>
    /// Provides an appearance for the specified DockablePaneId.
    /// NOTE: This class does not contain all the members from the Revit interface that it adapts. Items may be added if need arises.
    /// </summary>
    public class DockablePaneIdAdapter : RevitAdapter<DB.DockablePaneId>, IDockablePaneId, IEquatable<DockablePaneIdAdapter>
	{
		public DockablePaneIdAdapter(DB.DockablePaneId instance) : base(instance)
		{
		}
		public Guid Guid => Instance.Guid;
		public bool Equals(DockablePaneIdAdapter other)
		{
			if (other != null) { return other.Guid.Equals(Guid); }
			return false;
		}
		public override bool Equals(object obj)
		{
			return obj is DockablePaneIdAdapter d && Equals(d);
		}

		public override int GetHashCode()
		{
			return Guid.GetHashCode();
		}

		public static bool operator ==(DockablePaneIdAdapter one, object two)
		{
			return one is null ? two is null : one.Equals(two);
		}

		public static bool operator !=(DockablePaneIdAdapter one, object two)
		{
			return !(one == two);
		}
	}
}
