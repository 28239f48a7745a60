/*
 * Adds display style, perspective and lock state, and view template id to a view. It also offers
 * orientation get and set, plus checked toggling between perspective and isometric.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public interface IView3D : IView, IElement, IRevitAdapter
    {
        DisplayStyle DisplayStyle { get; set; }

        bool IsPerspective { get; }
        
        bool IsLocked { get; }

        IElementId? ViewTemplateId { get; set; }

        bool CanToggleBetweenPerspectiveAndIsometric();

        IViewOrientation3D? GetOrientation();

        void SetOrientation( IViewOrientation3D? newViewOrientation3D );

        void ToggleToIsometric();

        void ToggleToPerspective();
    }
}
