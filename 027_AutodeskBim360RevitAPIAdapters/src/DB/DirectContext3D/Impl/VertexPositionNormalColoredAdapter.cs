/*
 * Holds a Revit VertexPositionNormalColored for the matching vertex stream adapter, which unwraps
 * it with ToRevit. GetSizeInFloats ignores the wrapped instance and returns Revit's static
 * per-type size, so every instance reports the same number.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Revit.DB.DirectContext3D;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D.Impl
{
    [ExcludeFromCodeCoverage]
    public class VertexPositionNormalColoredAdapter : RevitAdapter<VertexPositionNormalColored>,
                                                      IVertexPositionNormalColored
    {
        public VertexPositionNormalColoredAdapter( VertexPositionNormalColored instance ) : base( instance )
        {
        }

        public int GetSizeInFloats()
        {
            return VertexPositionNormalColored.GetSizeInFloats();
        }
    }
}
