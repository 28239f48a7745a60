using System.Diagnostics.CodeAnalysis;
using Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

[ExcludeFromCodeCoverage]
public class ColorAdapter : RevitAdapter<Color>, IColor
{
    public ColorAdapter( Color instance ) : base( instance )
    {
    }
    
    public byte Red { get; set; }

    public byte Green { get; set; }

    public byte Blue { get; set; }
}
