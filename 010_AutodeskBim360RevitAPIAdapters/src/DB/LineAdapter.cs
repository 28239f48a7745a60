/*
 * Wraps a Revit Line as ILine. CreateBound never reads Instance, so an adapter made with the
 * parameterless constructor can still create bound lines between two points.
 */
using Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public class LineAdapter : RevitAdapter<Line>, ILine
    {
        public LineAdapter(): base(null)
        {
        }
        public LineAdapter(Line instance) : base(instance)
        {
        }

        public ILine CreateBound(IXYZ endpoint1, IXYZ endpoint2)
        {
            return new LineAdapter(Line.CreateBound(endpoint1.ToRevit<XYZ>(), endpoint2.ToRevit<XYZ>()));
        }
    }
}
