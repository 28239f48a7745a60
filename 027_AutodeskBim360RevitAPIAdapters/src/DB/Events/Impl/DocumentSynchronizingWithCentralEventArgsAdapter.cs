/*
 * Carries the IDocument for a synchronizing-with-central event; the constructor stores the given
 * document as is, including null, and it stays read-only.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Events.Impl
{
    [ExcludeFromCodeCoverage]
    public class DocumentSynchronizingWithCentralEventArgsAdapter : IDocumentSynchronizingWithCentralEventArgs
    {
        public DocumentSynchronizingWithCentralEventArgsAdapter(IDocument document)
        {
            Document = document;
        }

        public IDocument Document { get; }
    }
}
