/*
 * Wraps a Revit XYZ and exposes its coordinates and vector math. Each operation that yields a
 * point or vector returns a new XYZAdapter around Revit's result, and the wrapped value is never
 * changed. Every IXYZ argument is unwrapped through ToRevit, so it must implement IRevitAdapter
 * and be backed by a Revit XYZ.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
	public class XYZAdapter : RevitAdapter<Autodesk.Revit.DB.XYZ>, IXYZ
	{
		public double X => Instance.X;
		public double Y => Instance.Y;
		public double Z => Instance.Z;

		public XYZAdapter(Autodesk.Revit.DB.XYZ instance)
			: base(instance)
		{
		}

		public double DistanceTo(IXYZ source)
		{
			// A null source makes ToRevit throw NullReferenceException, and an argument that is
			// not an IRevitAdapter makes the cast throw InvalidCastException; the same holds in
			// the other methods that take an IXYZ.
			return Instance.DistanceTo(((IRevitAdapter)source).ToRevit<Autodesk.Revit.DB.XYZ>());
		}

		public double DotProduct(IXYZ source)
		{
			return Instance.DotProduct(((IRevitAdapter)source).ToRevit<Autodesk.Revit.DB.XYZ>());
		}

		public IXYZ Add(IXYZ source)
		{
			// Revit's Add returns a new XYZ, which is wrapped again so that chained calls stay on
			// the adapter interface.
			return new XYZAdapter(Instance.Add(((IRevitAdapter)source).ToRevit<Autodesk.Revit.DB.XYZ>()));
		}

		public IXYZ Multiply(double value)
		{
			return new XYZAdapter(Instance.Multiply(value));
		}

		public IXYZ Subtract(IXYZ source)
		{
			return new XYZAdapter(Instance.Subtract(((IRevitAdapter)source).ToRevit<Autodesk.Revit.DB.XYZ>()));
		}

		public IXYZ Normalize()
		{
			return new XYZAdapter(Instance.Normalize());
		}

		public IXYZ Negate()
		{
			return new XYZAdapter(Instance.Negate());
		}

		public IXYZ CrossProduct(IXYZ source)
		{
			return new XYZAdapter(Instance.CrossProduct(((IRevitAdapter)source).ToRevit<Autodesk.Revit.DB.XYZ>()));
		}

		public override string ToString()
		{
			// Uses Revit's text for the point when one is wrapped, and otherwise falls back to the
			// default object text.
			return Instance?.ToString() ?? base.ToString();
		}
	}
}
