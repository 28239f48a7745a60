namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    //
    // Summary:
    //     Stores a bounding box for UV parameter space.
    public interface IBoundingBoxUV : IRevitAdapter
    {
        IUV Max { get; set; }

        IUV Min { get; set; }

        IUV? get_Bounds( int idx );
    }
}
