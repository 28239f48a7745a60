/*
 * Exposes Revit's length spec id as a ForgeTypeIdAdapter, creating a new wrapper on each read.
 */
using System.Diagnostics.CodeAnalysis;
using RevitDB = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl
{
    [ExcludeFromCodeCoverage]
    public class SpecTypeIdStaticAdapter : ISpecTypeIdStatic
    {
        public IForgeTypeId Length => new ForgeTypeIdAdapter(RevitDB.SpecTypeId.Length);
    }
}
