/*
 * Carries the IDocument for a saved-as event; the constructor stores the given document as is,
 * including null, read-only afterwards.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Events.Impl
{
    [ExcludeFromCodeCoverage]
    public class DocumentSavedAsEventArgsAdapter : IDocumentSavedAsEventArgs
    {
        public DocumentSavedAsEventArgsAdapter(IDocument document)
        {
            Document = document;
        }

        public IDocument Document { get; }
    }
}
