using Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    //
    // Summary:
    //     Represents an element in the Autodesk Revit project (model, annotation, view,
    //     sheet, etc.).
    public interface IElement : IRevitAdapter
    {
        IDocument? Document { get; }

        IBoundingBoxXYZ? get_BoundingBox( IView? view ); // BoundingBoxXYZ

        IElementId? Id { get; }

        bool IsValidObject { get; }

        string? Name { get; set; }

        string? UniqueId { get; }

        IEntity? GetEntity( ISchema? schema );

        void SetEntity( IEntity entity );

        bool HasPhases();

        IElementId? CreatedPhaseId { get; }

        IElementId? DemolishedPhaseId { get; }
    }
}
