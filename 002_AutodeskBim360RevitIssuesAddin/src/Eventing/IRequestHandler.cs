/*
 * Runs one request against the Revit UI application and reports a name for it.
 */
using Autodesk.Bim360.RevitAPIUI.Adapters;
namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing;

public interface IRequestHandler
{
    void Execute(IUIApplication uiApplication);
    string GetName();
}
