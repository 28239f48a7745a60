namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
    /// <summary>
    /// Interface for IndexStreamLine class
    /// </summary>
    public interface IIndexStreamLine
    {
        void	AddLine	(IIndexLine line);
    }
}
