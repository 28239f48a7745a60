/*
 * Wraps a Revit transform, exposing its bases, origin and derived properties, and forwards
 * composition, scaling and point or vector mapping to Revit. Each method returns a new adapter
 * around Revit's result and does not replace the wrapped transform.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Extensions;
using RevitDB = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl
{
    [ExcludeFromCodeCoverage]
    public class TransformAdapter : RevitAdapter<RevitDB.Transform>, ITransform
    {
        public TransformAdapter(RevitDB.Transform instance) : base(instance)
        {
        }

        public IXYZ BasisX => new XYZAdapter(Instance.BasisX);

        public IXYZ BasisY => new XYZAdapter(Instance.BasisY);

        public IXYZ BasisZ => new XYZAdapter(Instance.BasisZ);

        public bool IsIdentity => Instance.IsIdentity;

        public IXYZ Origin => new XYZAdapter(Instance.Origin);

        public double Determinant => Instance.Determinant;

        public bool HasReflection => Instance.HasReflection;

        public ITransform Inverse => new TransformAdapter(Instance.Inverse);

        public bool IsConformal => Instance.IsConformal;

        public bool IsTranslation => Instance.IsTranslation;

        public double Scale => Instance.Scale;

        public bool AlmostEqual(ITransform right)
        {
            Check.IsNotNull(right, nameof(right));
            return Instance.AlmostEqual(right.ToRevit<RevitDB.Transform>());
        }

        /// <summary>
        /// Order matters: the result is this transform times right, so applying it to a point
        /// applies right first. For example, if right translates by (1,0,0) and this scales by 2,
        /// the product maps (0,0,0) to (2,0,0).
        /// </summary>
        public ITransform Multiply(ITransform right)
        {
            Check.IsNotNull(right, nameof(right));
            return new TransformAdapter(Instance.Multiply(right.ToRevit<RevitDB.Transform>()));
        }

        /// <summary>
        /// Applies both the basis and the origin; a pure translation by (1,0,0) maps the point
        /// (0,0,0) to (1,0,0).
        /// </summary>
        public IXYZ OfPoint(IXYZ point)
        {
            Check.IsNotNull(point, nameof(point));
            return new XYZAdapter(Instance.OfPoint(point.ToRevit<RevitDB.XYZ>()));
        }

        /// <summary>
        /// Applies only the basis and ignores the origin, so a pure translation leaves the vector
        /// (1,0,0) unchanged.
        /// </summary>
        public IXYZ OfVector(IXYZ vec)
        {
            Check.IsNotNull(vec, nameof(vec));
            return new XYZAdapter(Instance.OfVector(vec.ToRevit<RevitDB.XYZ>()));
        }

        /// <summary>
        /// Scales only the basis vectors. With origin (1,0,0) and scale 2, the origin stays
        /// (1,0,0).
        /// </summary>
        public ITransform ScaleBasis(double scale)
        {
            return new TransformAdapter(Instance.ScaleBasis(scale));
        }

        /// <summary>
        /// Scales the origin as well. With origin (1,0,0) and scale 2, the new origin is (2,0,0).
        /// </summary>
        public ITransform ScaleBasisAndOrigin(double scale)
        {
            return new TransformAdapter(Instance.ScaleBasisAndOrigin(scale));
        }
    }
}
