/*
 * Gets a document's temporary graphics manager through an interface instance.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public interface ITemporaryGraphicsManagerStatic
    {
        ITemporaryGraphicsManager GetTemporaryGraphicsManager( IDocument document );
    }
}
