/*
 * Adds colored vertices to a wrapped Revit VertexStreamPositionColored by unwrapping each adapter
 * with ToRevit<VertexPositionColored> and passing the Revit vertex to the stream's AddVertex. This
 * adapter runs no argument check before that call.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Revit.DB.DirectContext3D;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D.Impl
{
    [ExcludeFromCodeCoverage]
    public class VertexStreamPositionColoredAdapter : RevitAdapter<VertexStreamPositionColored>,
                                                      IVertexStreamPositionColored
    {
        public VertexStreamPositionColoredAdapter( VertexStreamPositionColored instance ) : base( instance )
        {
        }

        public void AddVertex( IVertexPositionColored vertex )
        {
            Instance.AddVertex( vertex.ToRevit<VertexPositionColored>() );
        }
    }
}
