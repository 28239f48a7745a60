/*
 * Carries the IDocument for a document-saving-as event in a get-only property that is set once by
 * the constructor.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Events;

[ExcludeFromCodeCoverage]
public class DocumentSavingAsEventArgsAdapter : IDocumentSavingAsEventArgs
{
  public DocumentSavingAsEventArgsAdapter( IDocument document )
  {
    Document = document;
  }

  public IDocument Document { get; }
}
