/*
 * Passes the red, green and blue byte channels straight through to the wrapped Revit Color. A
 * write changes the Revit object at once, and every holder of that instance sees it.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    [ExcludeFromCodeCoverage]
    public class ColorAdapter : RevitAdapter<Autodesk.Revit.DB.Color>, IColor
    {
        public ColorAdapter(Autodesk.Revit.DB.Color instance) : base(instance)
        {
        }

        public byte Red { get { return Instance.Red; } set { Instance.Red = value; } }

        public byte Green { get { return Instance.Green; } set { Instance.Green = value; } }

        public byte Blue { get { return Instance.Blue; } set { Instance.Blue = value; } }
    }
}
