/*
 * Adapts a Revit view element: camera directions and origin, crop box, outline, scale, and the
 * view-phase parameter. That parameter has a presence check, a getter returning a nullable id, and
 * a setter that accepts null.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    //
    // Summary:
    //     View element contains all camera and post-processing settings.
    public interface IView : IElement, IRevitAdapter
    {
        IBoundingBoxXYZ? CropBox { get; set; } // BoundingBoxXYZ

        IXYZ? Origin { get; }

        IBoundingBoxUV? Outline { get; } // BoundingBoxUV

        IXYZ? RightDirection { get; }

        int Scale { get; set; }

        IXYZ? UpDirection { get; }

        IXYZ? ViewDirection { get; }

        bool HasParameterViewPhase();

        IElementId? GetParameterViewPhase();

        void SetParameterViewPhase( IElementId? phaseId );
    }
}
