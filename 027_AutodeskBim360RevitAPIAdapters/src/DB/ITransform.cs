/*
 * Adapts Revit's affine Transform: basis vectors, origin, determinant and scale queries, plus
 * composition, inversion and rescaling that return nullable transforms. OfPoint maps a point
 * including the origin translation, while OfVector applies only the basis, so a pure translation
 * leaves vectors unchanged.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    //
    // Summary:
    //     Represents the coordinate transformation embodied in an affine transformation
    //     matrix.
    public interface ITransform : IRevitAdapter
    {
        IXYZ? BasisX { get; } // XYZ

        IXYZ? BasisY { get; } // XYZ

        IXYZ? BasisZ { get; } // XYZ

        bool IsIdentity { get; }

        IXYZ? Origin { get; } // XYZ

        double Determinant { get; }

        bool HasReflection { get; }

        ITransform? Inverse { get; }

        bool IsConformal { get; }

        bool IsTranslation { get; }

        double Scale { get; }

        bool AlmostEqual( ITransform right );

        ITransform? Multiply( ITransform right );

        IXYZ? OfPoint( IXYZ point );

        IXYZ? OfVector( IXYZ vec );

        ITransform? ScaleBasis( double scale );

        ITransform? ScaleBasisAndOrigin( double scale );
    }
}
