namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Events
{
    //
    // Summary:
    //     Provides DocumentClosing event data.
    public interface IDocumentClosingEventArgs
    {
        IDocument Document { get; }
    }
}
