/*
 * Wraps a Revit ForgeTypeId, exposing its identifier string and comparing names with another
 * wrapped id.
 */
using System.Diagnostics.CodeAnalysis;
using RevitDB = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl
{
    [ExcludeFromCodeCoverage]
    public class ForgeTypeIdAdapter : RevitAdapter<RevitDB.ForgeTypeId>, IForgeTypeId
    {
        public ForgeTypeIdAdapter(RevitDB.ForgeTypeId instance) : base(instance)
        {
        }

        public string TypeId => Instance.TypeId;

        public bool NameEquals(IForgeTypeId other)
        {
            if (other == null)
            {
                throw new System.ArgumentNullException(nameof(other));
            }

            // The other id is unwrapped to its Revit object so Revit does the comparison; a null
            // argument is rejected just before with ArgumentNullException.
            return Instance.NameEquals(other.ToRevit<RevitDB.ForgeTypeId>());
        }
    }
}
