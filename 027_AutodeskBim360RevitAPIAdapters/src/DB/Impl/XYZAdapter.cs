/*
 * Wraps a Revit XYZ vector and forwards its arithmetic and comparisons. Each IXYZ argument is
 * checked and then converted with ToRevit. A vector result is wrapped in a new XYZAdapter and a
 * scalar result is returned as is, so the adapter itself never assigns to the wrapped value.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Extensions;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

[ExcludeFromCodeCoverage]
public class XYZAdapter : RevitAdapter<XYZ>, IXYZ
{
    public XYZAdapter(XYZ instance) : base(instance) { }

    public double X => Instance.X;

    public double Y => Instance.Y;

    public double Z => Instance.Z;

    public IXYZ Add(IXYZ source)
    {
        Check.IsNotNull(source, nameof(source));

        // Example: (1,2,3) plus (4,5,6) gives a new adapter around (5,7,9).
        return new XYZAdapter(Instance.Add(source.ToRevit<XYZ>()));
    }

    public double AngleTo(IXYZ source)
    {
        Check.IsNotNull(source, nameof(source));

        return Instance.AngleTo(source.ToRevit<XYZ>());
    }

    public double AngleOnPlaneTo(IXYZ right, IXYZ normal)
    {
        Check.IsNotNull(right, nameof(right));
        Check.IsNotNull(normal, nameof(normal));

        return Instance.AngleOnPlaneTo(right.ToRevit<XYZ>(), normal.ToRevit<XYZ>());
    }

    public IXYZ CrossProduct(IXYZ source)
    {
        Check.IsNotNull(source, nameof(source));

        // Example: (1,0,0) crossed with (0,1,0) gives a new adapter around (0,0,1).
        return new XYZAdapter(Instance.CrossProduct(source.ToRevit<XYZ>()));
    }

    public double DistanceTo(IXYZ source)
    {
        Check.IsNotNull(source, nameof(source));

        // Example: from (0,0,0) to (3,4,0) the distance is 5.
        return Instance.DistanceTo(source.ToRevit<XYZ>());
    }

    public IXYZ Divide(double value)
    {
        // value is not checked here, so a zero divisor goes straight to Revit.
        return new XYZAdapter(Instance.Divide(value));
    }

    public double DotProduct(IXYZ source)
    {
        Check.IsNotNull(source, nameof(source));

        return Instance.DotProduct(source.ToRevit<XYZ>());
    }

    public double GetLength()
    {
        // Example: (3,4,0) has length 5.
        return Instance.GetLength();
    }

    public bool IsAlmostEqualTo(IXYZ source)
    {
        Check.IsNotNull(source, nameof(source));

        return Instance.IsAlmostEqualTo(source.ToRevit<XYZ>());
    }

    public bool IsAlmostEqualTo(IXYZ source, double tolerance)
    {
        Check.IsNotNull(source, nameof(source));

        // This overload takes an explicit tolerance; the one above uses Revit's default.
        return Instance.IsAlmostEqualTo(source.ToRevit<XYZ>(), tolerance);
    }

    public bool IsUnitLength()
    {
        return Instance.IsUnitLength();
    }

    public bool IsZeroLength()
    {
        return Instance.IsZeroLength();
    }

    public IXYZ Multiply(double value)
    {
        return new XYZAdapter(Instance.Multiply(value));
    }

    public IXYZ Negate()
    {
        return new XYZAdapter(Instance.Negate());
    }

    public IXYZ Normalize()
    {
        // Example: (3,4,0) normalizes to (0.6,0.8,0).
        return new XYZAdapter(Instance.Normalize());
    }

    public IXYZ Subtract(IXYZ source)
    {
        Check.IsNotNull(source, nameof(source));

        return new XYZAdapter(Instance.Subtract(source.ToRevit<XYZ>()));
    }

    public double TripleProduct(IXYZ middle, IXYZ right)
    {
        Check.IsNotNull(middle, nameof(middle));
        Check.IsNotNull(right, nameof(right));

        // Returns the scalar triple product of the three vectors; for (1,0,0), (0,1,0) and (0,0,1)
        // it is 1.
        return Instance.TripleProduct(middle.ToRevit<XYZ>(), right.ToRevit<XYZ>());
    }

    public override string ToString()
    {
        return Instance.ToString();
    }
}
