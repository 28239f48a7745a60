/*
 * Carries the IDocument for a document-opened event in a get-only property that is set once by the
 * constructor.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Events;

[ExcludeFromCodeCoverage]
public class DocumentOpenedEventArgsAdapter : IDocumentOpenedEventArgs
{
  public DocumentOpenedEventArgsAdapter( IDocument document )
  {
    Document = document;
  }

  public IDocument Document { get; }
}
