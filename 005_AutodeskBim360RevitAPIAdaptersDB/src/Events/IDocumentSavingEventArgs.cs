/*
 * Carries the IDocument for handlers of IDocument.DocumentSaving.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Events
{
    public interface IDocumentSavingEventArgs
    {
        IDocument Document { get; }
    }
}
