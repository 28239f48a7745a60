/*
 * Maps a point on a 2D sheet, given in unit coordinates, to a 3D local coordinate by chaining two
 * transforms from the viewable transforms. First a 3x3 affine held as 9 floats takes the point to
 * page space, then a 4x4 held as 16 floats takes it to local space. The public method checks its
 * inputs, has the private helpers copy the flat arrays into System.Numerics matrices, and applies
 * them in that order.
 */
using System.Numerics;
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Remote;

/// <inheritdoc />
public class TwoDimensionalViewablePushPinCalculator : ITwoDimensionalViewablePushPinCalculator
{
    /// <inheritdoc />
    /// <exception cref="T:System.ArgumentException">
    /// Throws when either array is of incorrect length
    /// </exception>
    public double[] CalculateRevitPushPinCoordinate(TwoDimensionalViewableTransforms viewableTransforms, double[] xyAccUnitCoordinate)
    {
        Check.IsNotNull(viewableTransforms);
        Check.IsNotNull(xyAccUnitCoordinate);
        Matrix3x2 unitToLmvPageTransform = GetUnitToLmvPageTransformMatrix(viewableTransforms.UnitToLmvPageTransform);
        Matrix4x4 lmvPageToLocalTransform = GetLmvPageToLocalTransformMatrix(viewableTransforms.LmvPageToLocalTransform);
        // Only the first two entries are read and narrowed to float, so a one-element array throws
        // IndexOutOfRangeException and any extra entries are ignored.
        Vector2 acc = new((float)xyAccUnitCoordinate[0], (float)xyAccUnitCoordinate[1]);
        Vector2 lmvPageCoordinates = Vector2.Transform(acc, unitToLmvPageTransform);
        // Z is 0 and W is 1 so that the translation row M41-M43 of the 4x4 applies; the resulting
        // W is never divided out, and only X, Y and Z are returned.
        Vector4 vector4Coordinates = new(lmvPageCoordinates, 0f, 1);
        Vector4 localCoordinates = Vector4.Transform(vector4Coordinates, lmvPageToLocalTransform);
        return new double[] { localCoordinates.X, localCoordinates.Y, localCoordinates.Z };
    }

    /// <summary>
    /// System.Numerics multiplies row vectors, so the translation sits in M31 and M32, and only the
    /// first two columns of the row-major 3x3 are kept. Example: [1,0,0, 0,1,0, 5,7,1] maps (2,3)
    /// to (7,10).
    /// </summary>
    private Matrix3x2 GetUnitToLmvPageTransformMatrix(float[] unitToLmvPageTransformArray)
    {
        Check.IsNotNull(unitToLmvPageTransformArray);
        if (unitToLmvPageTransformArray.Length != 9)
        {
            throw new ArgumentException("Invalid array length for 2D transform", nameof(unitToLmvPageTransformArray));
        }

        return new()
        {
            M11 = unitToLmvPageTransformArray[0], M12 = unitToLmvPageTransformArray[1],
            M21 = unitToLmvPageTransformArray[3], M22 = unitToLmvPageTransformArray[4],
            M31 = unitToLmvPageTransformArray[6], M32 = unitToLmvPageTransformArray[7]
        };
    }

    /// <summary>
    /// Entries are copied row by row, so entries 12 to 14 become the translation under the
    /// row-vector convention.
    /// </summary>
    private Matrix4x4 GetLmvPageToLocalTransformMatrix(float[] lmvPageToLocalTransformArray)
    {
        Check.IsNotNull(lmvPageToLocalTransformArray);
        if (lmvPageToLocalTransformArray.Length != 16)
        {
            throw new ArgumentException("Invalid array length for 3D transform", nameof(lmvPageToLocalTransformArray));
        }

        return new()
        {
            M11 = lmvPageToLocalTransformArray[0], M12 = lmvPageToLocalTransformArray[1], M13 = lmvPageToLocalTransformArray[2], M14 = lmvPageToLocalTransformArray[3],
            M21 = lmvPageToLocalTransformArray[4], M22 = lmvPageToLocalTransformArray[5], M23 = lmvPageToLocalTransformArray[6], M24 = lmvPageToLocalTransformArray[7],
            M31 = lmvPageToLocalTransformArray[8], M32 = lmvPageToLocalTransformArray[9], M33 = lmvPageToLocalTransformArray[10], M34 = lmvPageToLocalTransformArray[11],
            M41 = lmvPageToLocalTransformArray[12], M42 = lmvPageToLocalTransformArray[13], M43 = lmvPageToLocalTransformArray[14], M44 = lmvPageToLocalTransformArray[15]
        };
    }
}
