/*
 * Holds push pins keyed by Guid (add, replace all, look up, remove, reset), tracks the selected
 * pin, and snapshots the pins visible in a view or all visible 3D pins.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using System;
using System.Collections.Generic;
namespace Autodesk.Bim360.Revit.Issues.Addin.PushPins;

public interface IPushPinCoordinator
{
    void AddOrUpdate(IPushPin pushPin);
    void SetAllPushPins(IList<IPushPin> pushPins);
    IPushPin TryGet(Guid identifier);
    bool TryRemove(Guid identifier);
    void Reset();

    Guid SelectedPushPinId { get; set; }

    VisiblePushPinsSnapshot GetVisiblePushPinsForView(IView view);
    VisiblePushPinsSnapshot GetAllVisible3DPushPins();
}
