/*
 * Index buffer adapter offering validity, mapping sized in short ints, unmapping, and line or
 * triangle index streams.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D

{
    public interface IIndexBuffer : IRevitAdapter
    {
        bool IsValid();
        IIndexStreamLine GetIndexStreamLine();
        IIndexStreamTriangle GetIndexStreamTriangle();
        void Map( int sizeInShortInts );
        void Unmap();
    }
}
