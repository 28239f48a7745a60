/*
 * Wraps a Revit line; it builds bounded lines from two wrapped points and returns endpoints as new
 * point adapters.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Extensions;
using RevitDB = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl
{
    [ExcludeFromCodeCoverage]
    public class LineAdapter : RevitAdapter<RevitDB.Line>, ILine
    {
        public LineAdapter(RevitDB.Line instance) : base(instance)
        {
        }

        /// <summary>
        /// Does not touch the wrapped line: both points are null-checked and unwrapped, Revit's
        /// static CreateBound builds the line, and the result is wrapped.
        /// </summary>
        public ILine CreateBound(IXYZ endpoint1, IXYZ endpoint2)
        {
            Check.IsNotNull(endpoint1, nameof(endpoint1));
            Check.IsNotNull(endpoint2, nameof(endpoint2));
            return new LineAdapter(RevitDB.Line.CreateBound(endpoint1.ToRevit<RevitDB.XYZ>(), endpoint2.ToRevit<RevitDB.XYZ>()));
        }

        public IXYZ GetEndPoint(int index)
        {
            // The index is passed through unchanged, and Revit accepts 0 or 1.
            return new XYZAdapter(Instance.GetEndPoint(index));
        }
    }
}
