namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    //
    // Summary:
    //     Represents a 3-dimensional point or vector. This class can be used in conjunction
    //     with Revit's geometry system, e.g.
    public interface IXYZ : IRevitAdapter
    {
        double X { get; }

        double Y { get; }

        double Z { get; }

        IXYZ? Add( IXYZ? source );

        double AngleTo( IXYZ? source );

        double AngleOnPlaneTo( IXYZ? right, IXYZ? normal );

        IXYZ? CrossProduct( IXYZ? source );

        double DistanceTo( IXYZ? source );

        IXYZ? Divide( double value );

        double DotProduct( IXYZ? source );

        /// <summary>
        ///     Euclidean norm of the XYZ vector.
        /// </summary>
        double GetLength();

        bool IsAlmostEqualTo( IXYZ? source );

        bool IsAlmostEqualTo( IXYZ? source, double tolerance );

        bool IsUnitLength();

        bool IsZeroLength();

        IXYZ? Multiply( double value );

        IXYZ? Negate();

        IXYZ? Normalize();

        IXYZ? Subtract( IXYZ? source );

        double TripleProduct( IXYZ? middle, IXYZ? right );
    }
}
