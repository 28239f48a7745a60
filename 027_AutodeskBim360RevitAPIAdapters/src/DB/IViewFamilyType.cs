namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    //
    // Summary:
    //     A built-in family like Autodesk.Revit.DB.GraphicalElement
    public interface IViewFamilyType : IElement, IRevitAdapter
    {
        bool IsThreeDimensional { get; }
    }
}
