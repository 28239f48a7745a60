/*
 * Wraps Revit project units and looks up the format options for a given type id.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using RevitDB = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl
{
    [ExcludeFromCodeCoverage]
    public class UnitsAdapter : RevitAdapter<RevitDB.Units>, IUnits
    {
        public UnitsAdapter(RevitDB.Units instance) : base(instance)
        {
        }

        public IFormatOptions GetFormatOptions(IForgeTypeId unitType)
        {
            if (unitType == null)
            {
                throw new ArgumentNullException(nameof(unitType));
            }

            // A null id is rejected first; the id is then unwrapped to a Revit ForgeTypeId, and
            // the options Revit returns are wrapped in a new FormatOptionsAdapter. Revit expects a
            // spec id here, such as the Length id from SpecTypeIdStaticAdapter.
            RevitDB.ForgeTypeId forgeTypeId = unitType.ToRevit<RevitDB.ForgeTypeId>();
            RevitDB.FormatOptions revitOptions = Instance.GetFormatOptions(forgeTypeId);
            return new FormatOptionsAdapter(revitOptions);
        }
    }
}
