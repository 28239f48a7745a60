/*
 * Draws a drawable push pin snapshot into a document, clears it with Reset, and maps an index on
 * the view back to a pin's Guid.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using System;
using RevitAPI = Autodesk.Revit.DB;
namespace Autodesk.Bim360.Revit.Issues.Addin.PushPins;

public interface IPushPinDrawer
{
    void Draw(IDocument document, DrawablePushPinsSnapshot drawablePushPinsSnapshot);

    void Reset(IDocument document);
    Guid GetPushPinOnView(int index);
}
