/*
 * Tests whether a line segment meets an axis-aligned box given by its minimum and maximum corners,
 * and reports a hit point. IsHit first rejects segments lying wholly beyond one face of the box,
 * and accepts a first endpoint that lies strictly inside. Otherwise it tries the six boundary
 * planes, using IsIntersection to find where the segment crosses a plane and IsInBox to check that
 * the crossing lies within that face.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.DB;

namespace Autodesk.Bim360.Revit.Issues.Addin.DirectDrawing
{
    [ExcludeFromCodeCoverage]
    public class GeometryCalculations
    {
        #region Constants
        //  Axis constants
        private const int AxisFirst  = 1;
        private const int AxisSecond = 2;
        private const int AxisThird  = 3;
        #endregion

        #region Public Methods
        /// <summary>
        /// Same test for callers that need only the yes/no answer; the hit point is discarded.
        /// </summary>
        public bool IsHit(IXYZ minimumPoint, IXYZ maximumPoint, IXYZ endPoint1, IXYZ endPoint2)
        {
            return IsHit(minimumPoint, maximumPoint, endPoint1, endPoint2, out var hit);
        }

        public bool IsHit(IXYZ minimumPoint, IXYZ maximumPoint, IXYZ endPoint1, IXYZ endPoint2, out IXYZ hit)
        {
            if ( minimumPoint == null )
            {
                throw new ArgumentNullException( nameof( minimumPoint ) );
            }

            if ( maximumPoint == null )
            {
                throw new ArgumentNullException( nameof( maximumPoint ) );
            }

            if ( endPoint1 == null )
            {
                throw new ArgumentNullException( nameof( endPoint1 ) );
            }

            if ( endPoint2 == null )
            {
                throw new ArgumentNullException( nameof( endPoint2 ) );
            }

            // hit stays null for every early rejection below.
            hit = null;

            // check if the two endpoints are in one side of the max/min plane of the x dimension
            if (endPoint2.X < minimumPoint.X && endPoint1.X < minimumPoint.X)
            {
                // Both endpoints below the minimum X means the whole segment lies outside the box;
                // the next five checks do the same for the other faces.
                return false;
            }

            if (endPoint2.X > maximumPoint.X && endPoint1.X > maximumPoint.X)
            {
                return false;
            }

            if (endPoint2.Y < minimumPoint.Y && endPoint1.Y < minimumPoint.Y)
            {
                return false;
            }

            if (endPoint2.Y > maximumPoint.Y && endPoint1.Y > maximumPoint.Y)
            {
                return false;
            }

            if (endPoint2.Z < minimumPoint.Z && endPoint1.Z < minimumPoint.Z)
            {
                return false;
            }

            if (endPoint2.Z > maximumPoint.Z && endPoint1.Z > maximumPoint.Z)
            {
                return false;
            }

            // A first endpoint strictly inside the box is itself the hit. Points on the boundary
            // fall through to the plane tests.
            if (endPoint1.X > minimumPoint.X && endPoint1.X < maximumPoint.X &&
                endPoint1.Y > minimumPoint.Y && endPoint1.Y < maximumPoint.Y &&
                endPoint1.Z > minimumPoint.Z && endPoint1.Z < maximumPoint.Z)
            {
                hit = endPoint1;
                return true;
            }

            // Planes are tried in the order min X, min Y, min Z, max X, max Y, max Z, and the
            // first valid crossing wins. The reported hit is therefore not necessarily the one
            // nearest endPoint1. Each attempt overwrites hit.
            return (IsIntersection(endPoint1.X - minimumPoint.X, endPoint2.X - minimumPoint.X, endPoint1, endPoint2, out hit) &&
                    IsInBox(hit, minimumPoint, maximumPoint, AxisFirst))
                   || (IsIntersection(endPoint1.Y - minimumPoint.Y, endPoint2.Y - minimumPoint.Y, endPoint1, endPoint2, out hit) &&
                       IsInBox(hit, minimumPoint, maximumPoint, AxisSecond))
                   || (IsIntersection(endPoint1.Z - minimumPoint.Z, endPoint2.Z - minimumPoint.Z, endPoint1, endPoint2, out hit) &&
                       IsInBox(hit, minimumPoint, maximumPoint, AxisThird))
                   || (IsIntersection(endPoint1.X - maximumPoint.X, endPoint2.X - maximumPoint.X, endPoint1, endPoint2, out hit) &&
                       IsInBox(hit, minimumPoint, maximumPoint, AxisFirst))
                   || (IsIntersection(endPoint1.Y - maximumPoint.Y, endPoint2.Y - maximumPoint.Y, endPoint1, endPoint2, out hit) &&
                       IsInBox(hit, minimumPoint, maximumPoint, AxisSecond))
                   || (IsIntersection(endPoint1.Z - maximumPoint.Z, endPoint2.Z - maximumPoint.Z, endPoint1, endPoint2, out hit) &&
                       IsInBox(hit, minimumPoint, maximumPoint, AxisThird));
        }

        /// <summary>
        /// fDst1 and fDst2 are the signed distances of the two points from a plane, and the
        /// crossing lies at fraction -fDst1 / (fDst2 - fDst1) along the segment from point1. For
        /// example, X distances -1 and 3 give 1/4, so the hit is a quarter of the way from point1
        /// to point2.
        /// </summary>
        public bool IsIntersection(double fDst1, double fDst2, IXYZ point1, IXYZ point2, out IXYZ hit)
        {
            if ( point2 == null )
            {
                throw new ArgumentNullException( nameof( point2 ) );
            }

            hit = null;
            // Distances with the same sign, or a point lying on the plane, mean there is no strict
            // crossing.
            if (fDst1 * fDst2 >= 0.0f)
            {
                return false;
            }

            if (fDst1.Equals(fDst2))
            {
                return false;
            }

            hit = point2.Subtract(point1).Multiply(-fDst1 / (fDst2 - fDst1)).Add(point1);
            return true;
        }

        /// <summary>
        /// Checks that a crossing on the plane of the given axis lies strictly inside the box's
        /// other two extents. It assumes corner1 holds the minimum and corner2 the maximum of each
        /// coordinate. Axis 1 is an X plane, 2 a Y plane and 3 a Z plane; any other value returns
        /// false.
        /// </summary>
        public bool IsInBox(IXYZ hit, IXYZ corner1, IXYZ corner2, int axis)
        {
            if ( hit == null )
            {
                throw new ArgumentNullException( nameof( hit ) );
            }

            if ( corner1 == null )
            {
                throw new ArgumentNullException( nameof( corner1 ) );
            }

            if ( corner2 == null )
            {
                throw new ArgumentNullException( nameof( corner2 ) );
            }

            if (axis == AxisFirst && hit.Z > corner1.Z && hit.Z < corner2.Z && hit.Y > corner1.Y && hit.Y < corner2.Y)
            {
                return true;
            }

            if (axis == AxisSecond && hit.Z > corner1.Z && hit.Z < corner2.Z && hit.X > corner1.X && hit.X < corner2.X)
            {
                return true;
            }

            if (axis == AxisThird && hit.X > corner1.X && hit.X < corner2.X && hit.Y > corner1.Y && hit.Y < corner2.Y)
            {
                return true;
            }

            return false;
        }
        #endregion
    }
}
