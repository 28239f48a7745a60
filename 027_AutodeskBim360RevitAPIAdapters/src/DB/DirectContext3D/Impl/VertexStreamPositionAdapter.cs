/*
 * Adds position vertices to a wrapped Revit VertexStreamPosition. The argument first goes through
 * Check.IsNotNull, then ToRevit<VertexPosition> recovers the Revit vertex, which is passed to the
 * Revit stream's AddVertex.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Extensions;
using Autodesk.Revit.DB.DirectContext3D;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D.Impl
{
    [ExcludeFromCodeCoverage]
    public class VertexStreamPositionAdapter : RevitAdapter<VertexStreamPosition>, IVertexStreamPosition
    {
        public VertexStreamPositionAdapter( VertexStreamPosition instance ) : base( instance )
        {
        }

        public void AddVertex( IVertexPosition vertex )
        {
            Check.IsNotNull( vertex, nameof( vertex ) );
            Instance.AddVertex( vertex.ToRevit<VertexPosition>() );
        }
    }
}
