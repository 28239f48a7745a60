/*
 * Event data before a save. The document is fixed once in the constructor and returned unchanged,
 * including null if null was passed.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Events
{
	[ExcludeFromCodeCoverage]
	public class DocumentSavingEventArgsAdapter : IDocumentSavingEventArgs
	{
		public IDocument Document { get; }

		public DocumentSavingEventArgsAdapter(IDocument document)
		{
			Document = document;
		}
	}
}
