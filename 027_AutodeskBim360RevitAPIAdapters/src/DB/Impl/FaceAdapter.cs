/*
 * Wraps a Revit Face. It converts UV points in and out of adapters for normals, the parametric
 * bounding box and triangulation.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.Extensions;
using Autodesk.Extensions;
using Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

[ExcludeFromCodeCoverage]
public class FaceAdapter : RevitAdapter<Face>, IFace
{
    public FaceAdapter( Face instance ) : base( instance )
    {
    }

    /// <inheritdoc />
    public IXYZ ComputeNormal( IUV point )
    {
        Check.IsNotNull( point, nameof( point ) );

        // The UV point is unwrapped and the resulting Revit normal is wrapped in a new XYZAdapter.
        return new XYZAdapter( Instance.ComputeNormal( point.ToRevit<UV>() ) );
    }

    /// <inheritdoc />
    public double Area => Instance.Area;

    /// <inheritdoc />
    public IElementId MaterialElementId => new ElementIdAdapter( Instance.MaterialElementId );

    /// <inheritdoc />
    public IBoundingBoxUV GetBoundingBox()
    {
        // The box from Revit is wrapped without a null check.
        var bb = Instance.GetBoundingBox();

        return new BoundingBoxUVAdapter( bb );
    }

    /// <inheritdoc />
    public IMesh Triangulate()
    {
        // Each call triangulates again and returns a new MeshAdapter.
        return new MeshAdapter( Instance.Triangulate() );
    }
}
