/*
 * Event data for an opened document. The document is fixed once in the constructor and returned
 * unchanged, including null if null was passed.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Events
{
	[ExcludeFromCodeCoverage]
	public class DocumentOpenedEventArgsAdapter : IDocumentOpenedEventArgs
	{
		public IDocument Document { get; }

		public DocumentOpenedEventArgsAdapter(IDocument document)
		{
			Document = document;
		}
	}
}
