/*
 * Wraps a Revit DirectContext3D EffectInstance behind IEffectInstance, forwarding the validity
 * check to the wrapped object.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D;

[ExcludeFromCodeCoverage]
public class EffectInstanceAdapter : RevitAdapter<Revit.DB.DirectContext3D.EffectInstance>, IEffectInstance
{
  public EffectInstanceAdapter( Revit.DB.DirectContext3D.EffectInstance instance ) 
    : base(instance )
  {
  }

  /// <inheritdoc />
  public bool IsValid() => Instance.IsValid();
}
