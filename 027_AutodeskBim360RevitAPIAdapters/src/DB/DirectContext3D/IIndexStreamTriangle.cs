/*
 * Index stream that appends triangle primitives one index triangle at a time.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
    public interface IIndexStreamTriangle
    {
        void AddTriangle( IIndexTriangle triangle );
    }
}
