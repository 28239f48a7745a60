/*
 * Forwards to Revit's static VertexPositionColored.GetSizeInFloats, letting callers query the
 * colored vertex size through the IVertexPositionColoredStatic interface.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Revit.DB.DirectContext3D;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D.Impl
{
    [ExcludeFromCodeCoverage]
    public class VertexPositionColoredStaticAdapter : IVertexPositionColoredStatic
    {
        public int GetSizeInFloats()
        {
            return VertexPositionColored.GetSizeInFloats();
        }
    }
}
