/*
 * Compares new and old push pin lists and selected ids to produce a summary of what changed among
 * visible push pins.
 */
using System;
using System.Collections.Generic;

namespace Autodesk.Bim360.Revit.Issues.Addin.PushPins;

public interface IPushPinChangeCalculator
{
    VisiblePushPinsChangeSummary GetPushPinChanges(
        IList<IPushPin> newPushPins,
        IList<IPushPin> oldPushPins,
        Guid newSelectedPushPinId,
        Guid oldSelectedPushPinId);
}
