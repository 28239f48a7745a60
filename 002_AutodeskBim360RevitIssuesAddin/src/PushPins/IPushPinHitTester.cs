/*
 * Returns the push pins under a screen point in the UI document, as a list because more than one
 * may match.
 */
using Autodesk.Bim360.RevitAPIUI.Adapters;
using System.Collections.Generic;
using System.Drawing;
namespace Autodesk.Bim360.Revit.Issues.Addin.PushPins;

public interface IPushPinHitTester
{
    IList<IPushPin> GetPushPinsAtPoint(IUIDocument uiDocument, Point point);
}
