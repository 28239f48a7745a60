namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    //
    // Summary:
    //     Represents a three-dimensional volume with flat or curved faces.
    public interface ISolid : IGeometryObject, IRevitAdapter
    {
        IEnumerable<IEdge> Edges { get; } // EdgeArray

        IEnumerable<IFace> Faces { get; } // FaceArray

        double Volume { get; }

        IBoundingBoxXYZ? GetBoundingBox();
    }
}
