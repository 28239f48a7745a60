/*
 * Event data after a save-as. The document is fixed once in the constructor and returned
 * unchanged, including null if null was passed.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Events
{
	[ExcludeFromCodeCoverage]
	public class DocumentSavedAsEventArgsAdapter : IDocumentSavedAsEventArgs
	{
		public IDocument Document { get; }

		public DocumentSavedAsEventArgsAdapter(IDocument document)
		{
			Document = document;
		}
	}
}
