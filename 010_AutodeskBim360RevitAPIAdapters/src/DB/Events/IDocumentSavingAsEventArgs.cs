/*
 * Data given to IDocument.DocumentSavingAs handlers: the document that is being saved.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Events
{
	public interface IDocumentSavingAsEventArgs
	{
		IDocument Document { get; }
	}
}
