/*
 * Fetches the temporary graphics manager for a wrapped document. The document is null-checked and
 * unwrapped, Revit's static lookup runs on it, and the result is wrapped in a new
 * TemporaryGraphicsManagerAdapter.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Extensions;
using RevitDB = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl
{
    [ExcludeFromCodeCoverage]
    public class TemporaryGraphicsManagerStaticAdapter : ITemporaryGraphicsManagerStatic
    {
        public ITemporaryGraphicsManager GetTemporaryGraphicsManager(IDocument document)
        {
            Check.IsNotNull(document, nameof(document));

            return new TemporaryGraphicsManagerAdapter(RevitDB.TemporaryGraphicsManager.GetTemporaryGraphicsManager(document.ToRevit<RevitDB.Document>()));
        }
    }
}
