/*
 * Sheet view that adds a settable sheet number to IView.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public interface IViewSheet : IView, IElement,IRevitAdapter
    {
        string SheetNumber { get; set; }

    }
}
