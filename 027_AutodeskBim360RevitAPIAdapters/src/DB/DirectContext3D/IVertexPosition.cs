namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D;

/// <summary>
///     Adapter of a vertex with a position.
/// </summary>
public interface IVertexPosition : IRevitAdapter
{
}
