/*
 * Index stream that appends line primitives one index line at a time.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
    public interface IIndexStreamLine
    {
        void AddLine( IIndexLine line );
    }
}
