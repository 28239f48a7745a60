namespace Autodesk.Bim360.RevitAPI.Adapters.DB;

//
// Summary:
//     The region of view that will be included in the export image.
public enum ExportRange
{
    CurrentView = 0,
    VisibleRegionOfCurrentView = 1,
    SetOfViews = 2
}
