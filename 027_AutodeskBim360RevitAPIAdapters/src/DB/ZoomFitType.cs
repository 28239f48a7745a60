namespace Autodesk.Bim360.RevitAPI.Adapters.DB;

//
// Summary:
//     View zooming type
public enum ZoomFitType
{
    FitToPage = 0,
    Zoom = 1
}
