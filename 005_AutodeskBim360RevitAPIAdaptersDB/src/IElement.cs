/*
 * Base element wrapper. get_BoundingBox takes the view to measure in, and GetEntity reads the
 * stored data for a schema.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public interface IElement : IRevitAdapter
    {
        IElementId Id { get; }
        bool IsValidObject { get;}
        IEntity GetEntity(ISchema schema);
        IBoundingBoxXYZ get_BoundingBox(IView view);
    }
}
