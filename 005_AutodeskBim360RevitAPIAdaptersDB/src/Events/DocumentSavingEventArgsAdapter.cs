/*
 * Carries the IDocument for a document-saving event in a get-only property that is set once by the
 * constructor.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Events;

[ExcludeFromCodeCoverage]
public class DocumentSavingEventArgsAdapter : IDocumentSavingEventArgs
{
  public DocumentSavingEventArgsAdapter( IDocument document )
  {
    Document = document;
  }

  public IDocument Document { get; }
}
