/*
 * Draws push pins on the document's active view, or clears them.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;
namespace Autodesk.Bim360.Revit.Issues.Addin.PushPins;

public interface IPushPinDrawingCoordinator
{
    void DrawPushPinsOnActiveView(IDocument document);
    void ClearPushPins(IDocument document);
}
