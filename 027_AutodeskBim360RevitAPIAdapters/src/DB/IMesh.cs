namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    //
    // Summary:
    //     Containing the vertexXYZes and the triangles in the Tessellated shape.
    public interface IMesh
    {
        int NumTriangles { get; }

        IList<IXYZ>? Vertices { get; }

        IMeshTriangle get_Triangle( int idx ); // MeshTriangle
    }
}
