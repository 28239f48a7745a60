namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage;

/// <summary>
///     Adapter of a field of an extensible storage schema.
/// </summary>
public interface IField : IRevitAdapter
{
}
