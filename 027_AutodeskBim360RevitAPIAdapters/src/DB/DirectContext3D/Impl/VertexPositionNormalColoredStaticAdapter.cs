/*
 * Forwards to Revit's static VertexPositionNormalColored.GetSizeInFloats, so the vertex size can
 * be read through an interface instance.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Revit.DB.DirectContext3D;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D.Impl
{
    [ExcludeFromCodeCoverage]
    public class VertexPositionNormalColoredStaticAdapter : IVertexPositionNormalColoredStatic
    {
        public int GetSizeInFloats()
        {
            return VertexPositionNormalColored.GetSizeInFloats();
        }
    }
}
