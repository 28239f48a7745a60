/*
 * Adds 3D view operations on top of ViewAdapter. The same Revit View3D passed to the base class is
 * also kept in its own typed field, so the 3D members can be called without casting. Orientation
 * changes, projection toggles and the lock and perspective flags all forward straight to that
 * object.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Events
{
	[ExcludeFromCodeCoverage]
	public class View3DAdapter : ViewAdapter, IView3D
	{
		/// <summary>
		/// Holds the same object as the base class, kept with its View3D type so 3D-only members
		/// can be reached.
		/// </summary>
		private readonly Autodesk.Revit.DB.View3D _instance3d;

		public View3DAdapter(Autodesk.Revit.DB.View3D instance) : base(instance)
		{
			_instance3d = instance;
		}

		public void SetOrientation(IViewOrientation3D newViewOrientation3D)
		{
			// Rejects null with a named exception; without this check, a null would surface as a
			// NullReferenceException from the ToRevit call.
			if (newViewOrientation3D == null)
			{
				throw new ArgumentNullException(nameof(newViewOrientation3D));
			}

			// The orientation must implement IRevitAdapter and unwrap to Revit's
			// ViewOrientation3D.
			_instance3d.SetOrientation(((IRevitAdapter)newViewOrientation3D).ToRevit<Autodesk.Revit.DB.ViewOrientation3D>());
		}

		public bool IsPerspective => _instance3d.IsPerspective;

		public bool IsLocked => _instance3d.IsLocked;

		public void ToggleToPerspective()
		{
			_instance3d.ToggleToPerspective();
		}

		public void ToggleToIsometric()
		{
			_instance3d.ToggleToIsometric();
		}

		public bool CanToggleBetweenPerspectiveAndIsometric()
		{
			return _instance3d.CanToggleBetweenPerspectiveAndIsometric();
		}
	}
}
