/*
 * Read-only push pin: a 2D/3D flag, a System.Drawing color, raw data, identifiers and the view it
 * belongs to.
 */
using System.Drawing;
using System;
namespace Autodesk.Bim360.Revit.Issues.Addin.PushPins;

public interface IPushPin
{
    bool Is3D { get; }
    Color Color { get; }
    IPushPinData Data { get; }
    string Identifier { get; }
    string ViewableId { get; }
    string ViewName { get; }
    Guid Guid { get; }
}
