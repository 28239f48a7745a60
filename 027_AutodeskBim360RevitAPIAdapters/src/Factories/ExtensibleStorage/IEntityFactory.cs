/*
 * Creates a new entity bound to a given schema so field values can be stored on it.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories.ExtensibleStorage;

public interface IEntityFactory
{
    IEntity Create(ISchema schema);
}
