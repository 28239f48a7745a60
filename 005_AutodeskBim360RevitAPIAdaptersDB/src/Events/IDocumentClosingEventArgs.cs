namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Events
{
    /// <summary>
    /// Event arguments for <IDocument/> being closed.
    /// </summary>
    public interface IDocumentClosingEventArgs
    {
        IDocument Document { get; }
    }
}
