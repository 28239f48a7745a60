/*
 * Single trigger that starts push pin drawing; it takes no arguments and returns nothing.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.PushPins;

public interface IDrawPushPinsSequencer
{
    void TriggerPushPinDrawing();
}
