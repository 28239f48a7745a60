namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Events
{
    /// <summary>
    /// Event arguments for <see cref="IDocument"/> saved As.
    /// </summary>
    public interface IDocumentSavedAsEventArgs
    {
        IDocument Document { get; }
    }
}
