// Stand-in for the host CAD application's API: views and view types. A view keeps its orientation, crop box,
// display style and scale; the host program creates views and adds them to a document.
namespace Autodesk.Revit.DB;

public enum DisplayStyle
{
    Undefined,
    Wireframe,
    HLR,
    Shading,
    ShadingWithEdges,
    Rendering,
    Realistic,
    FlatColors,
    RealisticWithEdges,
    Raytrace
}

public enum ViewFamily
{
    FloorPlan,
    Section,
    Drafting,
    Sheet,
    ThreeDimensional
}

public class ViewFamilyType : Element
{
    public ViewFamily ViewFamily { get; init; }
}

public class View : Element
{
    public View() => Parameters[BuiltInParameter.VIEW_PHASE] = new Parameter();

    public BoundingBoxUV Outline { get; set; } = new(-1, -1, 1, 1);
    public BoundingBoxXYZ CropBox { get; set; } = new() { Min = new XYZ(-1, -1, -1), Max = new XYZ(1, 1, 1) };
    public DisplayStyle DisplayStyle { get; set; } = DisplayStyle.Shading;
    public ElementId ViewTemplateId { get; set; } = ElementId.InvalidElementId;
    public XYZ Origin { get; set; } = XYZ.Zero;
    public XYZ RightDirection { get; set; } = XYZ.BasisX;
    public XYZ UpDirection { get; set; } = XYZ.BasisY;
    public XYZ ViewDirection { get; set; } = XYZ.BasisZ;
    public int Scale { get; set; } = 100;

    /// <summary>A view's box is its crop box, placed by the view's own axes, unless the host program set another.</summary>
    public override BoundingBoxXYZ get_BoundingBox(View view) => BoundingBox
        ?? new BoundingBoxXYZ { Min = CropBox.Min, Max = CropBox.Max, Transform = new Transform(Origin, RightDirection, UpDirection, ViewDirection) };
}

public class ViewPlan : View { }

public class ViewSection : View { }

public class ViewDrafting : View { }

public class ViewSheet : View
{
    public string SheetNumber { get; set; } = string.Empty;
}

public class ViewOrientation3D : APIObject
{
    public ViewOrientation3D(XYZ eyePosition, XYZ upDirection, XYZ forwardDirection)
    {
        EyePosition = eyePosition; UpDirection = upDirection; ForwardDirection = forwardDirection;
    }

    public XYZ EyePosition { get; }
    public XYZ UpDirection { get; }
    public XYZ ForwardDirection { get; }
}

public class View3D : View
{
    public bool IsLocked { get; set; }
    public bool IsPerspective { get; private set; }

    /// <summary>Creates an isometric 3D view of a three-dimensional view family type inside a started transaction.</summary>
    public static View3D CreateIsometric(Document document, ElementId viewFamilyTypeId)
    {
        if (document.GetElement(viewFamilyTypeId) is not ViewFamilyType { ViewFamily: ViewFamily.ThreeDimensional })
        {
            throw new ArgumentException("The id is not a three-dimensional view family type.", nameof(viewFamilyTypeId));
        }

        document.EnsureModifiable();
        var view = new View3D();
        view.SetOrientation(new ViewOrientation3D(new XYZ(-1, -1, 1), new XYZ(1, 1, 2).Normalize(), new XYZ(1, 1, -1).Normalize()));
        document.AddElement(view);
        return view;
    }

    public ViewOrientation3D GetOrientation() => new(Origin, UpDirection, ViewDirection.Negate());

    /// <summary>
    /// Unlike Revit, which throws when a document is changed outside a started transaction, this
    /// stub sets the orientation without checking the document, so it works with no transaction
    /// open.
    /// </summary>
    public void SetOrientation(ViewOrientation3D newViewOrientation3D)
    {
        Origin = newViewOrientation3D.EyePosition;
        UpDirection = newViewOrientation3D.UpDirection;
        ViewDirection = newViewOrientation3D.ForwardDirection.Negate();
        RightDirection = newViewOrientation3D.ForwardDirection.CrossProduct(newViewOrientation3D.UpDirection);
    }

    public bool CanToggleBetweenPerspectiveAndIsometric() => !IsLocked;

    public void ToggleToIsometric() => Toggle(false);

    public void ToggleToPerspective() => Toggle(true);

    /// <summary>
    /// This stub only checks IsLocked and flips the flag. It neither checks for an open
    /// transaction, as Revit does before any change, nor moves the camera.
    /// </summary>
    private void Toggle(bool perspective)
    {
        if (!CanToggleBetweenPerspectiveAndIsometric())
        {
            throw new InvalidOperationException("The view is locked.");
        }

        IsPerspective = perspective;
    }
}
