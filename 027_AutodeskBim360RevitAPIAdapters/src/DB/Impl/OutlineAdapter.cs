/*
 * Read-only wrapper over a Revit outline. It reports emptiness and validity directly and returns
 * the minimum and maximum points as new adapters on each read.
 */
using System.Diagnostics.CodeAnalysis;
using RevitDB = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl
{
    [ExcludeFromCodeCoverage]
    public class OutlineAdapter : RevitAdapter<RevitDB.Outline>, IOutline
    {
        public OutlineAdapter(RevitDB.Outline instance) : base(instance)
        {
        }

        public bool IsEmpty => Instance.IsEmpty;

        public bool IsValidObject => Instance.IsValidObject;

        public IXYZ MaximumPoint => new XYZAdapter(Instance.MaximumPoint);

        public IXYZ MinimumPoint => new XYZAdapter(Instance.MinimumPoint);
    }
}
