namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
    /// <summary>
    /// Interface for IndexStreamTriangle class
    /// </summary>
    public interface IIndexStreamTriangle
    {
        void		AddTriangle(IIndexTriangle triangle);
    }
}
