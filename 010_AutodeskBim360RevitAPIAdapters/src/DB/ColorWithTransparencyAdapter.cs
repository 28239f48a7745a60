/*
 * Forwards the channel and transparency reads to a wrapped Revit ColorWithTransparency, returning
 * each as a uint.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    [ExcludeFromCodeCoverage]
    public class ColorWithTransparencyAdapter : RevitAdapter<Autodesk.Revit.DB.ColorWithTransparency>,
        IColorWithTransparency
    {
        public ColorWithTransparencyAdapter(Autodesk.Revit.DB.ColorWithTransparency instance) : base(instance)
        {
        }

        /// <summary>
        /// Disposes the wrapped Revit object itself. Do not use this adapter, or any instance taken
        /// from it through ToRevit, after this call.
        /// </summary>
        public void Dispose()
        {
            Instance.Dispose();
        }

        public uint GetTransparency()
        {
            return Instance.GetTransparency();
        }

        public uint GetRed()
        {
            return Instance.GetRed();
        }

        public uint GetGreen()
        {
            return Instance.GetGreen();
        }

        public uint GetBlue()
        {
            return Instance.GetBlue();
        }
    }
}
