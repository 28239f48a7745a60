namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Events
{
    //
    // Summary:
    //     Provides event data for the DocumentOpened event.
    public interface IDocumentOpenedEventArgs
    {
        IDocument Document { get; }
    }
}
