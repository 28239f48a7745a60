using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    [ExcludeFromCodeCoverage]
    public class ColorAdapter : RevitAdapter<Autodesk.Revit.DB.Color>, IColor
    {
        public ColorAdapter(Autodesk.Revit.DB.Color instance) : base(instance)
        {
        }

        public byte Red { get; set; }

        public byte Green { get; set; }

        public byte Blue { get; set; }
    }
}
