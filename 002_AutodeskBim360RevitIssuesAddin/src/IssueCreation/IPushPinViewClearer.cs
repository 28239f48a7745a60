/*
 * Clears push pins for the given UI document.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPIUI.Adapters;
namespace Autodesk.Bim360.Revit.Issues.Addin.IssueCreation;

public interface IPushPinViewClearer
{
    void ClearPushPins(IUIDocument uiDocument);
}
