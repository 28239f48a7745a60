/*
 * Read-only wrapper over a Revit BoundingBoxXYZ. It hands out its transform and its two corner
 * points as new adapter objects on each access.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

[ExcludeFromCodeCoverage]
public class BoundingBoxXYZAdapter : RevitAdapter<BoundingBoxXYZ> , IBoundingBoxXYZ
{
    public BoundingBoxXYZAdapter( BoundingBoxXYZ instance ) : base( instance )
    {
    }

    public ITransform Transform => new TransformAdapter(Instance.Transform);
    public IXYZ Max => new XYZAdapter( Instance.Max );
    public IXYZ Min => new XYZAdapter( Instance.Min );
}
