/*
 * Wraps a Revit BoundingBoxUV behind IBoundingBoxUV. Its UV corners come out as UVAdapter objects
 * on read, and incoming IUV values are unwrapped back to Revit UV on write.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.Extensions;
using Autodesk.Extensions;
using Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

[ExcludeFromCodeCoverage]
public class BoundingBoxUVAdapter : RevitAdapter<BoundingBoxUV>, IBoundingBoxUV
{
    internal BoundingBoxUVAdapter( BoundingBoxUV instance ) : base( instance )
    {
    }

    /// <inheritdoc />
    public IUV Min
    {
        // Every read builds a fresh UVAdapter over the current corner, so two reads give two
        // distinct wrapper objects.
        get => new UVAdapter( Instance.Min );
        set
        {
            // A null corner is rejected before ToRevit runs, so the wrapped box is never handed a
            // null UV.
            Check.IsNotNull( value, nameof( value ) );
            Instance.Min = value.ToRevit<UV>();
        }
    }

    /// <inheritdoc />
    public IUV Max
    {
        get => new UVAdapter( Instance.Max );
        set
        {
            Check.IsNotNull( value, nameof( value ) );
            Instance.Max = value.ToRevit<UV>();
        }
    }

    /// <inheritdoc />
    public IUV get_Bounds( int idx )
    {
        // The index goes to Revit without any range check here, so Revit's own validation applies.
        var uv = Instance.get_Bounds( idx );

        return new UVAdapter( uv );
    }
}
