/*
 * Carries the IDocument for a document-closing event; the constructor stores the given document as
 * is, including null.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Events.Impl
{
    [ExcludeFromCodeCoverage]
    public class DocumentClosingEventArgsAdapter : IDocumentClosingEventArgs
    {
        public DocumentClosingEventArgsAdapter(IDocument document)
        {
            Document = document;
        }

        public IDocument Document { get; }
    }
}
