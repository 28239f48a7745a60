namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    //
    // Summary:
    //     Represents an Edge. Edges are bound and have finite length.
    public interface IEdge : IGeometryObject, IRevitAdapter
    {
        IList<IXYZ> Tessellate();
    }
}
