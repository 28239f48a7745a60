/*
 * Adds position-normal-colored vertices to a wrapped Revit VertexStreamPositionNormalColored. Each
 * argument passes through Check.IsNotNull with its parameter name and is unwrapped with
 * ToRevit<VertexPositionNormalColored>. The resulting Revit vertex goes to the stream's AddVertex,
 * and the adapter keeps no state besides the wrapped stream.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Extensions;
using Autodesk.Revit.DB.DirectContext3D;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D.Impl
{
    [ExcludeFromCodeCoverage]
    public class VertexStreamPositionNormalColoredAdapter : RevitAdapter<VertexStreamPositionNormalColored>,
                                                            IVertexStreamPositionNormalColored
    {
        public VertexStreamPositionNormalColoredAdapter( VertexStreamPositionNormalColored instance ) : base( instance )
        {
        }

        public void AddVertex( IVertexPositionNormalColored vertexPositionNormalColored )
        {
            Check.IsNotNull( vertexPositionNormalColored, nameof( vertexPositionNormalColored ) );
            Instance.AddVertex( vertexPositionNormalColored.ToRevit<VertexPositionNormalColored>() );
        }
    }
}
