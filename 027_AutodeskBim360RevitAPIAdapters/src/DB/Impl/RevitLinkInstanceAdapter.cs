/*
 * Wraps a Revit link instance as an element adapter and gives access to the linked document.
 */
using System.Diagnostics.CodeAnalysis;
using RevitDB = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl
{
    [ExcludeFromCodeCoverage]
    public class RevitLinkInstanceAdapter : ElementAdapterBase<RevitDB.RevitLinkInstance>, IRevitLinkInstance
    {
        public RevitLinkInstanceAdapter(RevitDB.RevitLinkInstance instance) : base(instance)
        {
        }

        public IDocument GetLinkDocument()
        {
            RevitDB.Document document = Instance.GetLinkDocument();
            // A new DocumentAdapter is created on every call around whatever document Revit
            // returns.
            return new DocumentAdapter(document);
        }
    }
}
