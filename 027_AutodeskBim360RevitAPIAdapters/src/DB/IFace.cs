namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    //
    // Summary:
    //     Represents a Face. Some faces are parameterized with uv-coordinates, and others
    //     are planar faces.
    public interface IFace : IGeometryObject, IRevitAdapter
    {
        double Area { get; }

        IElementId? MaterialElementId { get; }

        IXYZ? ComputeNormal( IUV point );

        IBoundingBoxUV GetBoundingBox();

        IMesh? Triangulate();
    }
}
