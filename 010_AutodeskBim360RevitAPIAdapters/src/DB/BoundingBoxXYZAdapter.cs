/*
 * Read-only wrapper over a Revit XYZ bounding box. Every read of the transform or a corner builds
 * a new adapter around the box's current value, so two reads never return the same adapter object.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public class BoundingBoxXYZAdapter : RevitAdapter<Autodesk.Revit.DB.BoundingBoxXYZ>, IBoundingBoxXYZ
    {
        public BoundingBoxXYZAdapter(Autodesk.Revit.DB.BoundingBoxXYZ instance) : base(instance)
        {
        }

        public ITransform Transform
        {
            get { return new TransformAdapter(Instance.Transform); }
        }

        public IXYZ Max
        {
            get { return new XYZAdapter(Instance.Max); }
        }

        public IXYZ Min
        {
            get { return new XYZAdapter(Instance.Min); }
        }
    }
}
