/*
 * Exposes the three byte channels (0 to 255) of a Revit Color. Reads and writes pass straight
 * through to the wrapped Color, with no copy kept here.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

[ExcludeFromCodeCoverage]
public class ColorAdapter : RevitAdapter<Color>, IColor
{
    public ColorAdapter( Color instance ) : base( instance )
    {
    }
    
    public byte Red { get => Instance.Red; set => Instance.Red = value; }

    public byte Green { get => Instance.Green; set => Instance.Green = value; }

    public byte Blue { get => Instance.Blue; set => Instance.Blue = value; }
}
