/*
 * Turns a snapshot of visible push pins into a drawable snapshot for the given view.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;
namespace Autodesk.Bim360.Revit.Issues.Addin.PushPins;

public interface IVisibleToDrawablePushPinConverter
{
    DrawablePushPinsSnapshot Convert(IView view, VisiblePushPinsSnapshot visiblePushPinsSnapshot);
}
