/*
 * Wraps a Revit phase as an element adapter, adding nothing beyond what the base provides.
 */
using System.Diagnostics.CodeAnalysis;
using RevitDB = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl
{
    [ExcludeFromCodeCoverage]
    public class PhaseAdapter : ElementAdapterBase<RevitDB.Phase>, IPhase
    {
        public PhaseAdapter(RevitDB.Phase instance) : base(instance)
        {
        }
    }
}
