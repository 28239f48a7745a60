/*
 * Carries the IDocument for handlers of IDocument.DocumentSaved.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Events
{
    public interface IDocumentSavedEventArgs
    {
        IDocument Document { get; }
    }
}
