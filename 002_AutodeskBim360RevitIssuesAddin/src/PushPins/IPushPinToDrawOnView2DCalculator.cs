/*
 * Places push pins on 2D views: accurately using viewable transforms, accurately on a drawing
 * sheet without them, or approximately from the view alone. Each method returns the pins to draw.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using System.Collections.Generic;
namespace Autodesk.Bim360.Revit.Issues.Addin.PushPins;

public interface IPushPinToDrawOnView2DCalculator
{
    IList<PushPinToDrawOnView> CalculateAccurateRevitPushPinsOn2DView(IView view, TwoDimensionalViewableTransforms viewTransforms, IList<IPushPin> pushPinsOnView);

    IList<PushPinToDrawOnView> CalculateAccurateRevitPushPinsOnDrawingSheet(IViewSheet view, IList<IPushPin> pushPinsOnView);

    IList<PushPinToDrawOnView> CalculateApproximateRevitPushPinsOn2DView(IView view, IList<IPushPin> pushPinsOnView);
}
