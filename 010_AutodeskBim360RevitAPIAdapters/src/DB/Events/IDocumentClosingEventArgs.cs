/*
 * Data given to IDocument.DocumentClosing handlers: the document that is closing.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Events
{
	public interface IDocumentClosingEventArgs
	{
		IDocument Document { get; }
	}
}
