/*
 * Activates a given view and returns a bool, activates a push pin's view and returns that view, or
 * orients the view to the pin.
 */
using Autodesk.Bim360.Revit.Issues.Addin.PushPins;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPIUI.Adapters;
namespace Autodesk.Bim360.Revit.Issues.Addin.Views;

public interface IPushPinViewActivator
{
    bool ActivateView(IView view, IUIDocument uiDocument);
    IView ActivatePushPinView(IPushPin pushPin, IUIDocument uiDocument);
    void OrientatePushPinView(IPushPin pushPin, IUIDocument uiDocument);
}
