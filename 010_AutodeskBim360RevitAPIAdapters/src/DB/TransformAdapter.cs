/*
 * Wraps a Revit Transform as ITransform, exposing its three basis vectors, each rewrapped in a new
 * XYZAdapter on every read.
 */
using Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public class TransformAdapter : RevitAdapter<Transform>, ITransform
    {
        public TransformAdapter(Transform instance) : base(instance)
        {
        }

        public IXYZ BasisX => new XYZAdapter(Instance.BasisX);
        public IXYZ BasisY => new XYZAdapter(Instance.BasisY);
        public IXYZ BasisZ => new XYZAdapter(Instance.BasisZ);
    }
}
