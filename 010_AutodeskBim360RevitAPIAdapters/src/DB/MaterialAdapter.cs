/*
 * Wraps a Revit Material as IMaterial, adding to the element wrapper a Color that is rewrapped in
 * a new ColorAdapter on every read.
 */
using Autodesk.Revit.DB;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    [ExcludeFromCodeCoverage]
    public class MaterialAdapter : ElementAdapter<Material>, IMaterial
    {
        public MaterialAdapter(Material instance) : base(instance)
        {
        }

        public IColor Color => new ColorAdapter(Instance.Color);

        public int Transparency
        {
            get;
        }
    }
}
