using Autodesk.Bim360.RevitAPI.Adapters.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories
{
    /// <summary>
    /// Interface of Direct Shape element factory.
    /// </summary>
    public interface IDirectShapeFactory
    {
        IDirectShape CreateElement(IDocument document, IElementId elementId);
    }
}
