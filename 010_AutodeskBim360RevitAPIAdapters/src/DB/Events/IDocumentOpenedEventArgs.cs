/*
 * Data carrying the document that was opened.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Events
{
	public interface IDocumentOpenedEventArgs
	{
		IDocument Document { get; }
	}
}
