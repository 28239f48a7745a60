using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Revit = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public interface IXYZFactory
    {
        /// <summary>
        /// Method to create a new instance of XYZ.
        /// </summary>
        /// <param name="x">The X coordinate</param>
        /// <param name="y">The Y coordinate</param>
        /// <param name="z">The Z coordinate</param>
        /// <returns>New instance of XYZ interface</returns>
        IXYZ Create(double x, double y, double z);        
    }
}
