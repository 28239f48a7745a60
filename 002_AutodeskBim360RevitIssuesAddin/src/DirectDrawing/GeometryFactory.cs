/*
 * Creates Revit geometry and values wrapped in the add-in's adapter types: a sphere solid, a point
 * from three numbers or from a 2- or 3-element array, and a colour with transparency.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

namespace Autodesk.Bim360.Revit.Issues.Addin.DirectDrawing
{
    [ExcludeFromCodeCoverage]
    public class GeometryFactory
    {
        private const int CoordinateLength2d = 2;
        private const int CoordinateLength3d = 3;

        /// <summary>
        /// Creates a revolved sphere geometry.
        /// </summary>
        /// <param name="radius">The radius of the sphere.</param>
        /// <param name="center">The center (optional).</param>
        /// <returns>A sphere of the input radius, or null if the operation failed.</returns>
        public ISolid CreateSphere(double radius = 1.0, IXYZ center = null)
        {
            var centerPoint = center == null ? new Autodesk.Revit.DB.XYZ(0, 0, 0) : ((RevitAPI.Adapters.IRevitAdapter)center).ToRevit<Autodesk.Revit.DB.XYZ>();
            // The profile is a half disc in the XY plane: a straight diameter along Y, closed by
            // an arc through the point one radius along +X. For example, radius 2 at the origin
            // gives the line (0,2,0) to (0,-2,0) and an arc through (2,0,0).
            var profile = new List<Autodesk.Revit.DB.Curve>();
            var start = centerPoint + new Autodesk.Revit.DB.XYZ(0, radius, 0);
            var end = centerPoint - new Autodesk.Revit.DB.XYZ(0, radius, 0);
            profile.Add(Autodesk.Revit.DB.Line.CreateBound(start, end));
            profile.Add(Autodesk.Revit.DB.Arc.Create(end, start, centerPoint + new Autodesk.Revit.DB.XYZ(radius, 0, 0)));

            var curveLoop = Autodesk.Revit.DB.CurveLoop.Create(profile);
            // The frame's Z axis is world Y, so revolving the half disc a full turn (0 to 2π)
            // about its diameter sweeps out the sphere.
            var frame = new Autodesk.Revit.DB.Frame(centerPoint, Autodesk.Revit.DB.XYZ.BasisX, -Autodesk.Revit.DB.XYZ.BasisZ, Autodesk.Revit.DB.XYZ.BasisY);
            // If Revit rejects the frame, null is returned instead of a solid.
            if (!Autodesk.Revit.DB.Frame.CanDefineRevitGeometry(frame))
            {
                return null;
            }

            var solid = Autodesk.Revit.DB.GeometryCreationUtilities.CreateRevolvedGeometry(frame, new[] { curveLoop }, 0.0, 2.0 * Math.PI);
            var adapter = new SolidAdapter(solid);
            return adapter;
        }

        public IXYZ CreateXyz(double x, double y, double z)
        {
            var newXyz = new Autodesk.Revit.DB.XYZ(x, y, z);
            var adapter = new XYZAdapter(newXyz);
            return adapter;
        }

        public IXYZ CreateXyz(double[] coordinates)
        {
            if (coordinates == null)
            {
                throw new ArgumentNullException(nameof(coordinates));
            }

            // Only 2- or 3-element arrays are allowed. A 2D array gets z = 0; for example, [1, 2]
            // becomes (1, 2, 0).
            if (coordinates.Length < CoordinateLength2d || coordinates.Length > CoordinateLength3d)
            {
                throw new ArgumentException("The coordinates must contain either two (2D) or three (3D) point values", nameof(coordinates));
            }

            var z = coordinates.Length == CoordinateLength2d ? 0.0 : coordinates[CoordinateLength3d - 1];
            var newXyz = new Autodesk.Revit.DB.XYZ(coordinates[0], coordinates[1], z);
            var adapter = new XYZAdapter(newXyz);
            return adapter;
        }

        public IColorWithTransparency CreateColorWithTransparency(uint colorR, uint colorG, uint colorB, uint transparency)
        {
            var colorWithTrans = new Autodesk.Revit.DB.ColorWithTransparency(colorR, colorG, colorB, transparency);
            var adapter = new ColorWithTransparencyAdapter(colorWithTrans);
            return adapter;
        }
    }
}
