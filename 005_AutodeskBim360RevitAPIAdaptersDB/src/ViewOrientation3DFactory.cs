/*
 * Builds a Revit ViewOrientation3D from three IXYZ values, a position and two directions, and
 * returns it wrapped. Each argument is null-checked and then unwrapped to a Revit XYZ.
 */
#nullable enable
using Autodesk.Revit.DB;
using System;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB;

/// <summary>
/// Provides a way to get access to the Revit API.
/// </summary>
/// <inheritdoc />
public class ViewOrientation3DFactory : IViewOrientation3DFactory
{
  /// <inheritdoc />
  public ViewOrientation3DAdapter Create( IXYZ eyePosition, IXYZ upDirection,
                                          IXYZ forwardDirection )
  {
    // All three checks run before any unwrap, so the first null argument is reported by name.
    if ( eyePosition == null ) {
      throw new ArgumentNullException( nameof( eyePosition ) );
    }

    if (upDirection == null) {
      throw new ArgumentNullException(nameof(upDirection));
    }

    if (forwardDirection == null) {
      throw new ArgumentNullException(nameof(forwardDirection));
    }

    var eyePositionRef =
       eyePosition.ToRevit<XYZ>();
    var upDirectionRef = upDirection.ToRevit<XYZ>();
    var forwardDirectionRef = forwardDirection.ToRevit<XYZ>();

    // The arguments go in eye, up, forward order, matching Revit's constructor. Swapping up and
    // forward would still compile but give a different orientation.
    var viewOrientation3D =
     new ViewOrientation3D( eyePositionRef, upDirectionRef, forwardDirectionRef );

    // Returns the concrete adapter type, which still satisfies IViewOrientation3D for
    // View3DAdapter.SetOrientation.
    return new ViewOrientation3DAdapter( viewOrientation3D );
  }
}
