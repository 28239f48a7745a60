/*
 * Creates an IEntity for a given ISchema, ready for its Set calls.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage
{
    public interface IEntityFactory
    {
        IEntity Create(ISchema schema);
    }
}
