namespace Autodesk.Bim360.RevitAPI.Adapters.DB;

//
// Summary:
//     This numbers may change in future versions of Revit API. To selected the built-in
//     categories use always the enum identifiers.
public enum BuiltInCategory
{
    OST_GenericModel = 0
}
