namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    //
    // Summary:
    //     Stores a bounding box in the model coordinate space.
    public interface IBoundingBoxXYZ : IRevitAdapter
    {
        ITransform? Transform { get; }

        IXYZ? Max { get; }

        IXYZ? Min { get; }
    }
}
