/*
 * Supplies the document whose synchronization with central has completed, as an adapter.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Events;

public interface IDocumentSynchronizedWithCentralEventArgs
{
    IDocument Document { get; }
}
