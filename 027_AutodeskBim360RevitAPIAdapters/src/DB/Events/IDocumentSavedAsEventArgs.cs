/*
 * Gives handlers of a completed save-as the affected document as an adapter.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Events;

public interface IDocumentSavedAsEventArgs
{
    IDocument Document { get; }
}
