namespace Autodesk.Bim360.RevitAPI.Adapters.DB;

/// <summary>
///     Adapter of a host geometry object (solid, face, edge, curve).
/// </summary>
public interface IGeometryObject : IRevitAdapter
{
}
