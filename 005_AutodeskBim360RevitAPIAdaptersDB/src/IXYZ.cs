/*
 * 3D point or vector wrapper. Distance and dot product return doubles. Add, Multiply, Subtract,
 * Normalize, Negate and CrossProduct each return an IXYZ, so vector arithmetic calls can chain.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    /// <summary>
    /// Interface for Revit.DB.XYZ adapter
    /// </summary>
    public interface IXYZ : IRevitAdapter
    {
        double DistanceTo(IXYZ source);
        double DotProduct(IXYZ source);
        double X { get; }
        double Y { get; }
        double Z { get; }
        IXYZ Add(IXYZ value);
        IXYZ Multiply(Double value);
        IXYZ Subtract(IXYZ source);
        IXYZ Normalize();
        IXYZ Negate();
        IXYZ CrossProduct(IXYZ source);
    }
}
