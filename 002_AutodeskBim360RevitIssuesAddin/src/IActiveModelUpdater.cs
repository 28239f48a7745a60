/*
 * Declares a single Update call that takes a Revit document adapter.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;
namespace Autodesk.Bim360.Revit.Issues.Addin
{
    public interface IActiveModelUpdater
    {
        void Update(IDocument document);
    }
}
