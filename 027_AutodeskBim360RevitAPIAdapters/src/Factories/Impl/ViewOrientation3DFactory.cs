/*
 * Builds a Revit ViewOrientation3D from three point adapters and returns it wrapped.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;
using Autodesk.Extensions;
using Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories.Impl;

[ExcludeFromCodeCoverage]
public class ViewOrientation3DFactory : IViewOrientation3DFactory
{
    public IViewOrientation3D Create( IXYZ eyePosition , IXYZ upDirection , IXYZ forwardDirection )
    {
        Check.IsNotNull( eyePosition, nameof( eyePosition ) );
        Check.IsNotNull( upDirection, nameof( upDirection ) );
        Check.IsNotNull( forwardDirection, nameof( forwardDirection ) );

        // Arguments are unwrapped in the order the constructor takes them: eye position, then up,
        // then forward. Swapping up and forward would yield a different orientation.
        var vo3d = new ViewOrientation3D( eyePosition.ToRevit<XYZ>(),
                                          upDirection.ToRevit<XYZ>(),
                                          forwardDirection.ToRevit<XYZ>() );

        return new ViewOrientation3DAdapter( vo3d );
    }
}
