/*
 * Wraps a Revit XYZ behind IXYZ. Coordinates are read straight through. Each vector operation
 * unwraps its IXYZ argument and wraps Revit's result in a new XYZAdapter.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB;

public class XYZAdapter : RevitAdapter<Revit.DB.XYZ>, IXYZ
{
  public XYZAdapter( Revit.DB.XYZ instance )
    : base( instance )
  {
  }

  /// <inheritdoc />
  public double X => Instance.X;

  /// <inheritdoc />
  public double Y => Instance.Y;

  /// <inheritdoc />
  public double Z => Instance.Z;

  /// <inheritdoc />
  public double DistanceTo( IXYZ source ) =>
    Instance.DistanceTo( source.ToRevit<Revit.DB.XYZ>() );

  /// <inheritdoc />
  public double DotProduct( IXYZ source ) =>
    Instance.DotProduct( source.ToRevit<Revit.DB.XYZ>() );

  /// <summary>
  /// Revit's XYZ is immutable, so Add and the other arithmetic methods leave this adapter unchanged
  /// and return a new one. For example, (1,2,3).Add((1,1,1)) yields a new adapter holding (2,3,4).
  /// </summary>
  public IXYZ Add( IXYZ source ) =>
    new XYZAdapter( Instance.Add( source.ToRevit<Revit.DB.XYZ>() ) );

  public IXYZ Multiply( double value ) =>
    new XYZAdapter( Instance.Multiply( value ) );

  public IXYZ Subtract( IXYZ source ) =>
    new XYZAdapter( Instance.Subtract( source.ToRevit<Revit.DB.XYZ>() ) );

  /// <summary>
  /// Returns a new unit-length vector in the same direction.
  /// </summary>
  public IXYZ Normalize() => new XYZAdapter( Instance.Normalize() );

  public IXYZ Negate() => new XYZAdapter( Instance.Negate() );

  public IXYZ CrossProduct( IXYZ source ) =>
    new XYZAdapter( Instance.CrossProduct( source.ToRevit<Revit.DB.XYZ>() ) );

  /// <summary>
  /// When no Revit instance is wrapped, the null-conditional falls back to the default object
  /// string.
  /// </summary>
  public override string ToString() =>
    Instance?.ToString() ?? base.ToString();
}
