namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    //
    // Summary:
    //     Represents a rectangle having left, right, top and bottom coordinates.
    public interface IRectangle : IRevitAdapter
    {
        int Bottom { get; }

        int Left { get; }

        int Right { get; }

        int Top { get; }
    }
}
