/*
 * RGB color with settable byte channels, each ranging from 0 to 255.
 */
using ARDB = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public interface IColor : IRevitAdapter
    {
        byte Red { get; set; }
        byte Green { get; set; }
        byte Blue { get; set; }
    }

}
