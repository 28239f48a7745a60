/*
 * Event data for a closing document. The document is fixed once in the constructor and returned
 * unchanged, including null if null was passed.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Events
{
	[ExcludeFromCodeCoverage]
	public class DocumentClosingEventArgsAdapter : IDocumentClosingEventArgs
	{
		public IDocument Document { get; }

		public DocumentClosingEventArgsAdapter(IDocument document)
		{
			Document = document;
		}
	}
}
