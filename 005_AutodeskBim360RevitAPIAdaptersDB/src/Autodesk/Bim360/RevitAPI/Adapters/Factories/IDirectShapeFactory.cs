using Autodesk.Bim360.RevitAPI.Adapters.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories
{
    /// <summary>
    /// Factory interface for DirectShape API class
    /// </summary>
    public interface IDirectShapeFactory
    {
        IDirectShape CreateElement(IDocument document, IElementId elementId);
    }
}
