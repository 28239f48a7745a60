/*
 * Wraps a type identifier string and compares two identifiers by name.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

public interface IForgeTypeId : IRevitAdapter
{
    string TypeId { get; }
    bool NameEquals(IForgeTypeId other);
}
