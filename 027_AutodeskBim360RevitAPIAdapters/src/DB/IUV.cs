/*
 * Two-dimensional vector adapter with U and V components, plus addition and scalar multiplication
 * that return nullable results.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    //
    // Summary:
    //     Represents a 2D vector.
    public interface IUV : IRevitAdapter
    {
        double U { get; }

        double V { get; }

        IUV? Add( IUV? source );

        IUV? Multiply( double value );
    }
}
