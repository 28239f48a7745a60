namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    //
    // Summary:
    //     A DirectShape contains geometry, Solid, Face or Curves.
    public interface IDirectShape : IRevitAdapter
    {
        void AppendShape( IList<IGeometryObject> pGeomArr );
    }
}
