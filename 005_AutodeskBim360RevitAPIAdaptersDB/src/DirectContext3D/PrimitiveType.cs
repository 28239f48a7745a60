/*
 * Tells IDrawContext.FlushBuffer how to group indices into primitives.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
    public enum PrimitiveType
    {
        TriangleList,
        LineList,
        PointList
    }
}
