/*
 * Wraps Revit format options and exposes only their unit type id, which comes back as a new
 * ForgeTypeIdAdapter on each call.
 */
using System.Diagnostics.CodeAnalysis;
using RevitDB = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl
{
    [ExcludeFromCodeCoverage]
    public class FormatOptionsAdapter : RevitAdapter<RevitDB.FormatOptions>, IFormatOptions
    {
        public FormatOptionsAdapter(RevitDB.FormatOptions instance) : base(instance)
        {
        }

        public IForgeTypeId GetUnitTypeId()
        {
            return new ForgeTypeIdAdapter(Instance.GetUnitTypeId());
        }
    }
}
