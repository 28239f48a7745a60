/*
 * RGB color adapter with read-write byte channels, each ranging from 0 to 255.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters
{
    public interface IColor : IRevitAdapter
    {
        byte Blue { get; set; }

        byte Green { get; set; }

        byte Red { get; set; }
    }
}
