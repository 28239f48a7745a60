/*
 * Wraps a Revit Outline as IOutline. Both corner points are rewrapped in new XYZAdapter objects on
 * every read, while the flags pass straight through.
 */
using Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public class OutlineAdapter : RevitAdapter<Outline>, IOutline
    {
        public OutlineAdapter(Outline instance) : base(instance)
        {
        }

        public bool IsEmpty => Instance.IsEmpty;

        public bool IsValidObject => Instance.IsValidObject;

        public IXYZ MaximumPoint => new XYZAdapter(Instance.MaximumPoint);

        public IXYZ MinimumPoint => new XYZAdapter(Instance.MinimumPoint);
    }
}
