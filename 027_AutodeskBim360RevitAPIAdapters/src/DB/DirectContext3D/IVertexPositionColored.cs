namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D;

/// <summary>
///     Adapter of a vertex with a position and a color.
/// </summary>
public interface IVertexPositionColored : IRevitAdapter
{
}
