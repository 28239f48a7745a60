namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    //
    // Summary:
    //     The element containing the title block and placed views. This is the presented
    //     media element, usually printed receptor and/or used to generate other media form
    //     formats.
    public interface IViewSheet : IView, IElement, IRevitAdapter
    {
        string SheetNumber { get; set; }
    }
}
