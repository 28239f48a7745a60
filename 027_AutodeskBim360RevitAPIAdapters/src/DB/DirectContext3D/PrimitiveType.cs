/*
 * Primitive kinds that IDrawContextStatic.FlushBuffer accepts: triangles, lines or points.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D;

public enum PrimitiveType
{
    TriangleList = 0,
    LineList = 1,
    PointList = 2
}
