/*
 * Adds geometry to a Revit DirectShape by unwrapping each IGeometryObject into its Revit
 * GeometryObject.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Extensions;
using Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

[ExcludeFromCodeCoverage]
public class DirectShapeAdapter : RevitAdapter<DirectShape>, IDirectShape
{
    public DirectShapeAdapter( DirectShape instance ) : base( instance )
    {
    }

    /// <inheritdoc />
    public void AppendShape( IList<IGeometryObject> pGeomArr )
    {
        Check.IsNotNull( pGeomArr, nameof( pGeomArr ) );

        // Only the list itself is null-checked, not its items. ToList builds the whole Revit list
        // before AppendShape is called.
        Instance.AppendShape( pGeomArr.Select( x => x.ToRevit<GeometryObject>() ).ToList() );
    }
}
