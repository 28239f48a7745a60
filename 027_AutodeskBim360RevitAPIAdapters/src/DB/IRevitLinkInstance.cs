namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    //
    // Summary:
    //     Represents an instance of a linked Autodesk Revit project, excluding DWG, DGN,
    //     and other linked or imported CAD files.
    public interface IRevitLinkInstance : IElement, IRevitAdapter
    {
        IDocument? GetLinkDocument();
    }
}
