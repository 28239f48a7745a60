/*
 * Handle for an index buffer whose Map size is in short ints; it exposes line and triangle index
 * streams next to Map and Unmap.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
	public interface IIndexBuffer : IRevitAdapter
	{
		bool IsValid();
		void Map(int sizeInShortInts);
		IIndexStreamLine GetIndexStreamLine();
		void Unmap();
		IIndexStreamTriangle GetIndexStreamTriangle();
	}
}
