/*
 * Supplies the document whose synchronization with central is beginning, as an adapter.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Events;

public interface IDocumentSynchronizingWithCentralEventArgs
{
    IDocument Document { get; }
}
