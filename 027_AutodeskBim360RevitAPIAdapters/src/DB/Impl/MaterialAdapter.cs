/*
 * Wraps a Revit material as an element adapter, exposing its colour as a new ColorAdapter on each
 * read and its transparency as Revit reports it.
 */
using System.Diagnostics.CodeAnalysis;
using RevitDB = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl
{
    [ExcludeFromCodeCoverage]
    public class MaterialAdapter : ElementAdapterBase<RevitDB.Material>, IMaterial
    {
        public MaterialAdapter(RevitDB.Material instance) : base(instance)
        {
        }

        public IColor Color
        {
            get
            {
                return new ColorAdapter(Instance.Color);
            }
        }

        public int Transparency => Instance.Transparency;
    }
}
