/*
 * Creates a direct shape element in a document through an interface instance.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public interface IDirectShapeStatic
    {
        IDirectShape CreateElement( IDocument document, IElementId elementId );
    }
}
