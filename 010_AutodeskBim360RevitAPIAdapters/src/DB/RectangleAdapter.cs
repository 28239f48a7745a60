/*
 * Wraps a Revit Rectangle as IRectangle, exposing its four integer edges exactly as Revit reports
 * them, with no conversion.
 */
using Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public class RectangleAdapter : RevitAdapter<Rectangle>, IRectangle
    {
        public RectangleAdapter(Rectangle instance) : base(instance)
        {
        }


        public int Bottom => Instance.Bottom;

        public int Left => Instance.Left;

        public int Right => Instance.Right;

        public int Top => Instance.Top;
    }
}
