/*
 * Holds a Revit VertexPositionColored for the colored vertex stream adapter, which recovers it by
 * calling ToRevit<VertexPositionColored>. It adds nothing to its base beyond the constructor.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Revit.DB.DirectContext3D;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D.Impl
{
    [ExcludeFromCodeCoverage]
    public class VertexPositionColoredAdapter : RevitAdapter<VertexPositionColored>,
                                                IVertexPositionColored
    {
        public VertexPositionColoredAdapter( VertexPositionColored instance ) : base( instance )
        {
        }
    }
}
