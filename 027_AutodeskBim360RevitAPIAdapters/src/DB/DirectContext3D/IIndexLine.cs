namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D;

/// <summary>
///     Adapter of a line primitive of an index buffer.
/// </summary>
public interface IIndexLine : IRevitAdapter
{
}
