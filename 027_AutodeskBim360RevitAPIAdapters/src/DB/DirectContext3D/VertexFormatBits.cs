/*
 * Vertex layouts, from position only up to position, normal and color.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D;

public enum VertexFormatBits
{
    Position = 0,
    PositionNormal = 1,
    PositionColored = 2,
    PositionNormalColored = 3,
}
