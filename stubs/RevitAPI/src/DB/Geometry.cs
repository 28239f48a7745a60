// Stand-in for the host CAD application's API: points, vectors, transforms, boxes and the few curves and solids
// the add-in builds. Plain vector math; there is no geometry engine behind the curves and solids.
namespace Autodesk.Revit.DB;

public class APIObject : IDisposable
{
    public virtual bool IsValidObject { get; protected set; } = true;

    public virtual void Dispose() => IsValidObject = false;
}

public class XYZ : APIObject
{
    public XYZ() : this(0, 0, 0) { }

    public XYZ(double x, double y, double z) { X = x; Y = y; Z = z; }

    public static XYZ Zero => new();
    public static XYZ BasisX => new(1, 0, 0);
    public static XYZ BasisY => new(0, 1, 0);
    public static XYZ BasisZ => new(0, 0, 1);

    public double X { get; }
    public double Y { get; }
    public double Z { get; }

    public XYZ Add(XYZ source) => new(X + source.X, Y + source.Y, Z + source.Z);
    public XYZ Subtract(XYZ source) => new(X - source.X, Y - source.Y, Z - source.Z);
    public XYZ Multiply(double value) => new(X * value, Y * value, Z * value);
    public XYZ Divide(double value) => new(X / value, Y / value, Z / value);
    public XYZ Negate() => new(-X, -Y, -Z);
    public double DotProduct(XYZ source) => X * source.X + Y * source.Y + Z * source.Z;
    public XYZ CrossProduct(XYZ source) =>
        new(Y * source.Z - Z * source.Y, Z * source.X - X * source.Z, X * source.Y - Y * source.X);
    public double TripleProduct(XYZ middle, XYZ right) => DotProduct(middle.CrossProduct(right));
    public double GetLength() => Math.Sqrt(DotProduct(this));
    public double DistanceTo(XYZ source) => Subtract(source).GetLength();
    public XYZ Normalize() => IsZeroLength() ? new XYZ() : Divide(GetLength());
    public bool IsUnitLength() => Math.Abs(GetLength() - 1) < 1e-9;
    public bool IsZeroLength() => GetLength() < 1e-9;
    public bool IsAlmostEqualTo(XYZ source) => IsAlmostEqualTo(source, 1e-9);
    public bool IsAlmostEqualTo(XYZ source, double tolerance) => DistanceTo(source) <= tolerance;

    public double AngleTo(XYZ source) =>
        Math.Atan2(CrossProduct(source).GetLength(), DotProduct(source));

    /// <summary>Angle from this vector to <paramref name="right"/>, counterclockwise about <paramref name="normal"/>, in [0, 2π).</summary>
    public double AngleOnPlaneTo(XYZ right, XYZ normal)
    {
        var n = normal.Normalize();
        var a = Subtract(n.Multiply(DotProduct(n)));
        var b = right.Subtract(n.Multiply(right.DotProduct(n)));
        var angle = Math.Atan2(n.DotProduct(a.CrossProduct(b)), a.DotProduct(b));
        return angle < 0 ? angle + 2 * Math.PI : angle;
    }

    public static XYZ operator +(XYZ left, XYZ right) => left.Add(right);
    public static XYZ operator -(XYZ left, XYZ right) => left.Subtract(right);
    public static XYZ operator -(XYZ source) => source.Negate();
    public static XYZ operator *(XYZ source, double value) => source.Multiply(value);
    public static XYZ operator /(XYZ source, double value) => source.Divide(value);

    public override string ToString() => FormattableString.Invariant($"({X:0.000000000}, {Y:0.000000000}, {Z:0.000000000})");
}

public class UV : APIObject
{
    public UV() { }

    public UV(double u, double v) { U = u; V = v; }

    public double U { get; }
    public double V { get; }

    public UV Add(UV source) => new(U + source.U, V + source.V);
    public UV Multiply(double value) => new(U * value, V * value);
}

public class Transform : APIObject
{
    internal Transform(XYZ origin, XYZ basisX, XYZ basisY, XYZ basisZ)
    {
        Origin = origin; BasisX = basisX; BasisY = basisY; BasisZ = basisZ;
    }

    public static Transform Identity => new(XYZ.Zero, XYZ.BasisX, XYZ.BasisY, XYZ.BasisZ);

    public XYZ Origin { get; }
    public XYZ BasisX { get; }
    public XYZ BasisY { get; }
    public XYZ BasisZ { get; }

    public double Determinant => BasisX.TripleProduct(BasisY, BasisZ);
    public bool HasReflection => Determinant < 0;
    public double Scale => BasisX.GetLength();
    public bool IsTranslation => BasisX.IsAlmostEqualTo(XYZ.BasisX) && BasisY.IsAlmostEqualTo(XYZ.BasisY) && BasisZ.IsAlmostEqualTo(XYZ.BasisZ);
    public bool IsIdentity => IsTranslation && Origin.IsZeroLength();

    public bool IsConformal
    {
        get
        {
            double s = Scale;
            return Math.Abs(BasisY.GetLength() - s) < 1e-9 && Math.Abs(BasisZ.GetLength() - s) < 1e-9
                && Math.Abs(BasisX.DotProduct(BasisY)) < 1e-9 && Math.Abs(BasisY.DotProduct(BasisZ)) < 1e-9
                && Math.Abs(BasisZ.DotProduct(BasisX)) < 1e-9;
        }
    }

    /// <summary>The inverse: the rows of the inverse matrix are the reciprocal basis vectors.</summary>
    public Transform Inverse
    {
        get
        {
            double d = Determinant;
            var r0 = BasisY.CrossProduct(BasisZ).Divide(d);
            var r1 = BasisZ.CrossProduct(BasisX).Divide(d);
            var r2 = BasisX.CrossProduct(BasisY).Divide(d);
            var bx = new XYZ(r0.X, r1.X, r2.X);
            var by = new XYZ(r0.Y, r1.Y, r2.Y);
            var bz = new XYZ(r0.Z, r1.Z, r2.Z);
            var origin = new XYZ(-r0.DotProduct(Origin), -r1.DotProduct(Origin), -r2.DotProduct(Origin));
            return new Transform(origin, bx, by, bz);
        }
    }

    public XYZ OfVector(XYZ vector) => BasisX.Multiply(vector.X).Add(BasisY.Multiply(vector.Y)).Add(BasisZ.Multiply(vector.Z));
    public XYZ OfPoint(XYZ point) => Origin.Add(OfVector(point));

    public Transform Multiply(Transform right) =>
        new(OfPoint(right.Origin), OfVector(right.BasisX), OfVector(right.BasisY), OfVector(right.BasisZ));

    public Transform ScaleBasis(double scale) =>
        new(Origin, BasisX.Multiply(scale), BasisY.Multiply(scale), BasisZ.Multiply(scale));

    public Transform ScaleBasisAndOrigin(double scale) =>
        new(Origin.Multiply(scale), BasisX.Multiply(scale), BasisY.Multiply(scale), BasisZ.Multiply(scale));

    public bool AlmostEqual(Transform right) =>
        Origin.IsAlmostEqualTo(right.Origin) && BasisX.IsAlmostEqualTo(right.BasisX)
        && BasisY.IsAlmostEqualTo(right.BasisY) && BasisZ.IsAlmostEqualTo(right.BasisZ);
}

public class BoundingBoxXYZ : APIObject
{
    public Transform Transform { get; set; } = Transform.Identity;
    public XYZ Min { get; set; } = XYZ.Zero;
    public XYZ Max { get; set; } = XYZ.Zero;
}

public class BoundingBoxUV : APIObject
{
    public BoundingBoxUV() : this(0, 0, 0, 0) { }

    public BoundingBoxUV(double minU, double minV, double maxU, double maxV)
    {
        Min = new UV(minU, minV);
        Max = new UV(maxU, maxV);
    }

    public UV Min { get; set; }
    public UV Max { get; set; }

    public UV get_Bounds(int index) => index switch
    {
        0 => Min,
        1 => Max,
        _ => throw new ArgumentOutOfRangeException(nameof(index))
    };
}

public class Outline : APIObject
{
    public Outline(XYZ minimumPoint, XYZ maximumPoint) { MinimumPoint = minimumPoint; MaximumPoint = maximumPoint; }

    public XYZ MinimumPoint { get; set; }
    public XYZ MaximumPoint { get; set; }

    public bool IsEmpty => MinimumPoint.X > MaximumPoint.X || MinimumPoint.Y > MaximumPoint.Y || MinimumPoint.Z > MaximumPoint.Z;
}

public class Rectangle : APIObject
{
    public Rectangle(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }

    public int Left { get; }
    public int Top { get; }
    public int Right { get; }
    public int Bottom { get; }
}

public class GeometryObject : APIObject { }

public abstract class Curve : GeometryObject
{
    private protected readonly XYZ[] Points;

    private protected Curve(params XYZ[] points) => Points = points;

    public XYZ GetEndPoint(int index) => index switch
    {
        0 => Points[0],
        1 => Points[^1],
        _ => throw new ArgumentOutOfRangeException(nameof(index))
    };

    internal IList<XYZ> Tessellate() => Points;
}

public class Line : Curve
{
    private Line(XYZ start, XYZ end) : base(start, end) { }

    public static Line CreateBound(XYZ endpoint1, XYZ endpoint2)
    {
        if (endpoint1.IsAlmostEqualTo(endpoint2))
        {
            throw new ArgumentException("The end points are too close to each other.");
        }

        return new Line(endpoint1, endpoint2);
    }
}

public class Arc : Curve
{
    private Arc(XYZ end0, XYZ pointOnArc, XYZ end1) : base(end0, pointOnArc, end1) { }

    /// <summary>An arc through three points; it keeps them as its tessellation.</summary>
    public static Arc Create(XYZ end0, XYZ end1, XYZ pointOnArc) => new(end0, pointOnArc, end1);
}

public class CurveLoop : IEnumerable<Curve>
{
    private readonly List<Curve> _curves;

    private CurveLoop(IEnumerable<Curve> curves) => _curves = curves.ToList();

    public static CurveLoop Create(IList<Curve> curves) => new(curves);

    public IEnumerator<Curve> GetEnumerator() => _curves.GetEnumerator();

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
}

public class Frame : APIObject
{
    public Frame(XYZ origin, XYZ basisX, XYZ basisY, XYZ basisZ) { Origin = origin; BasisX = basisX; BasisY = basisY; BasisZ = basisZ; }

    public XYZ Origin { get; }
    public XYZ BasisX { get; }
    public XYZ BasisY { get; }
    public XYZ BasisZ { get; }

    /// <summary>True when the bases are unit length, mutually orthogonal and right-handed.</summary>
    public static bool CanDefineRevitGeometry(Frame frame) =>
        frame.BasisX.IsUnitLength() && frame.BasisY.IsUnitLength() && frame.BasisZ.IsUnitLength()
        && Math.Abs(frame.BasisX.DotProduct(frame.BasisY)) < 1e-9 && Math.Abs(frame.BasisY.DotProduct(frame.BasisZ)) < 1e-9
        && frame.BasisX.TripleProduct(frame.BasisY, frame.BasisZ) > 0;
}

public class Edge : GeometryObject
{
    private readonly IList<XYZ> _points;

    internal Edge(IList<XYZ> points) => _points = points;

    public IList<XYZ> Tessellate() => _points;
}

public class MeshTriangle : APIObject
{
    private readonly uint[] _indices;

    internal MeshTriangle(uint i0, uint i1, uint i2) => _indices = [i0, i1, i2];

    public uint get_Index(int index) => _indices[index];
}

public class Mesh : GeometryObject
{
    private readonly List<MeshTriangle> _triangles;

    internal Mesh(IList<XYZ> vertices, List<MeshTriangle> triangles) { Vertices = vertices; _triangles = triangles; }

    public IList<XYZ> Vertices { get; }
    public int NumTriangles => _triangles.Count;
    public MeshTriangle get_Triangle(int index) => _triangles[index];
}

/// <summary>A face of a solid; the stand-in has no geometry engine to make faces, so no solid has any.</summary>
public abstract class Face : GeometryObject
{
    public abstract ElementId MaterialElementId { get; }
    public abstract double Area { get; }
    public abstract XYZ ComputeNormal(UV point);
    public abstract BoundingBoxUV GetBoundingBox();
    public abstract Mesh Triangulate();
}

public class EdgeArray : List<Edge> { }

public class FaceArray : List<Face> { }

public class Solid : GeometryObject
{
    internal Solid(EdgeArray edges) => Edges = edges;

    public EdgeArray Edges { get; }
    public FaceArray Faces { get; } = new();
    public double Volume => 0;

    public BoundingBoxXYZ GetBoundingBox()
    {
        var points = Edges.SelectMany(e => e.Tessellate()).ToList();
        return new BoundingBoxXYZ
        {
            Min = new XYZ(points.Min(p => p.X), points.Min(p => p.Y), points.Min(p => p.Z)),
            Max = new XYZ(points.Max(p => p.X), points.Max(p => p.Y), points.Max(p => p.Z))
        };
    }
}

public static class GeometryCreationUtilities
{
    /// <summary>With no geometry engine, the revolved solid keeps the profile curves as its edges and has no faces.</summary>
    public static Solid CreateRevolvedGeometry(Frame coordinateFrame, IList<CurveLoop> profileLoops, double startAngle, double endAngle)
    {
        var edges = new EdgeArray();
        edges.AddRange(profileLoops.SelectMany(loop => loop).Select(curve => new Edge(curve.Tessellate())));
        return new Solid(edges);
    }
}
