/*
 * Wraps a Revit View3D and adds 3D-only members to the view members it inherits from
 * ViewAdapterBase. DisplayStyle is mapped in both directions with EnumConverter. Element ids and
 * orientations are wrapped on read and converted with ToRevit on write, and the perspective and
 * isometric toggles go straight to Revit.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.Helpers;
using Autodesk.Extensions;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

[ExcludeFromCodeCoverage]
public class View3DAdapter : ViewAdapterBase<View3D>, IView3D
{
    /// <summary>
    /// Holds the same View3D that is passed to the base constructor, typed as View3D.
    /// </summary>
    private readonly View3D _instance3d;

    internal View3DAdapter(View3D instance) : base(instance)
    {
        _instance3d = instance;
    }

    public DisplayStyle DisplayStyle
    {
        get => EnumConverter.Convert<Autodesk.Revit.DB.DisplayStyle, DisplayStyle>(_instance3d.DisplayStyle);
        set => _instance3d.DisplayStyle = EnumConverter.Convert<DisplayStyle, Autodesk.Revit.DB.DisplayStyle>(value);
    }

    public bool IsLocked
    {
        get => _instance3d.IsLocked;
    }

    public bool IsPerspective => _instance3d.IsPerspective;

    public IElementId ViewTemplateId
    {
        // Every read wraps the current template id in a new ElementIdAdapter.
        get => new ElementIdAdapter(_instance3d.ViewTemplateId);
        // A null id reaches Revit as null and is not converted.
        set => _instance3d.ViewTemplateId = value?.ToRevit<ElementId>();
    }

    public bool CanToggleBetweenPerspectiveAndIsometric()
    {
        return _instance3d.CanToggleBetweenPerspectiveAndIsometric();
    }

    public IViewOrientation3D GetOrientation()
    {
        return new ViewOrientation3DAdapter(_instance3d.GetOrientation());
    }

    public void SetOrientation(IViewOrientation3D newViewOrientation3D)
    {
        // Unlike the ViewTemplateId setter, a null orientation is checked here before it is
        // converted.
        Check.IsNotNull(newViewOrientation3D, nameof(newViewOrientation3D));

        _instance3d.SetOrientation(newViewOrientation3D.ToRevit<ViewOrientation3D>());
    }

    public void ToggleToIsometric()
    {
        _instance3d.ToggleToIsometric();
    }

    public void ToggleToPerspective()
    {
        _instance3d.ToggleToPerspective();
    }
}
