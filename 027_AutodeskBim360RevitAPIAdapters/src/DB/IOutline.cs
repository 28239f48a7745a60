namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    //
    // Summary:
    //     Represents the spatial bounds of an object.
    public interface IOutline : IRevitAdapter
    {
        bool IsEmpty { get; }

        bool IsValidObject { get; }

        IXYZ MaximumPoint { get; } // XYZ Outline.MaximumPoint

        IXYZ MinimumPoint { get; } // XYZ Outline.MinimumPoint
    }
}
