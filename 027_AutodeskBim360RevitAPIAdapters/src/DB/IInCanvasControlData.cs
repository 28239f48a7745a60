namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    //
    // Summary:
    //     Contains data for adding, updating or removing an in-canvas control.
    public interface IInCanvasControlData : IRevitAdapter
    {
        string? ImagePath { get; }

        IXYZ? Position { get; }
    }
}
