using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;
using System;

namespace Autodesk.Bim360.Revit.Issues.Addin.Extensions
{
    /// <summary>
    /// Defines methods for the Spatial extension.
    /// </summary>
    public static class GeometryExtensions
    {
        private const int CoordinateLength2d = 2;

        private const int CoordinateLength3d = 3;

        /// <summary>
        /// This method generates <c>XYZ</c> point using the collection of coordinate double values.
        /// that represent the components of a geometry point.
        /// </summary>
        /// <param name="coordinates">An array of coordinate points.</param>
        /// <returns>The constructed <c>XYZ</c> dimensional vector.</returns>
        /// <exception cref="ArgumentNullException">Missing array of coordinate points.</exception>
        /// <exception cref="ArgumentException">XYZ point does not contain required length of coordinates</exception>
        public static IXYZ ToXyz(this double[] coordinates)
        {
            if (coordinates is null)
            {
                throw new ArgumentNullException(nameof(coordinates));
            }

            if (coordinates.Length < CoordinateLength2d || coordinates.Length > CoordinateLength3d)
            {
                throw new ArgumentException(
                    "The coordinates must contain either two (2D) or three (3D) point values",
                    nameof(coordinates));
            }

            var z = coordinates.Length == CoordinateLength2d ? 0 : coordinates[2];

            //We create this adapter to avoid constructing another method that will use an adpater.
            return new XYZAdapter(new Autodesk.Revit.DB.XYZ(coordinates[0], coordinates[1], z));
        }
    }
}
