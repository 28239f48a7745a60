namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    //
    // Summary:
    //     Represents a reference to an element or sub-element in a Autodesk Revit project.
    public interface IReference : IRevitAdapter, IDisposable
    {
        IXYZ? GlobalPoint { get; }

        IElementId? ElementId { get; }

        IElementId? LinkedElementId { get; }

        IUV? UVPoint { get; }

        ElementReferenceType ElementReferenceType { get; }
    }
}
