namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
    /// <summary>
    /// Interface for IndexTriangle class
    /// </summary>
    public interface IIndexTriangleStatic
    {
        int	GetSizeInShortInts();
    }
}
