/*
 * Index buffer sized in short ints, the same unit IIndexTriangleStatic reports per triangle. Map
 * opens it for writing through a line or triangle stream, and Unmap closes it.
 */
using System;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
    /// <summary>
    /// Interface for IndexBuffer class
    /// </summary>
    public interface IIndexBuffer : IRevitAdapter
    {
        bool	IsValid();
        void	Map(Int32 sizeInShortInts);	
        IIndexStreamLine GetIndexStreamLine();
        void Unmap();
        IIndexStreamTriangle GetIndexStreamTriangle();
    }
}
