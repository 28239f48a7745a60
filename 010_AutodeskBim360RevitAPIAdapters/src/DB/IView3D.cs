namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
	/// <summary>
	/// 3D view that adds orientation, perspective and isometric toggling, and lock and perspective
	/// flags.
	/// </summary>
	public interface IView3D : IView, IElement, IRevitAdapter
	{
		void SetOrientation(IViewOrientation3D newViewOrientation3D);
		bool IsPerspective { get; }
		bool IsLocked { get; }
		void ToggleToPerspective();
		void ToggleToIsometric();
		bool CanToggleBetweenPerspectiveAndIsometric();
	}
}
