/*
 * Read-only wrapper over a Revit rectangle that returns its four integer edges exactly as Revit
 * stores them.
 */
using System.Diagnostics.CodeAnalysis;
using RevitDB = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl
{
    [ExcludeFromCodeCoverage]
    public class RectangleAdapter : RevitAdapter<RevitDB.Rectangle>, IRectangle
    {
        public RectangleAdapter(RevitDB.Rectangle instance) : base(instance)
        {
        }

        public int Bottom => Instance.Bottom;

        public int Left => Instance.Left;

        public int Right => Instance.Right;

        public int Top => Instance.Top;
    }
}
