/*
 * Wraps a Revit index triangle stream. Each triangle added through the interface is unwrapped to
 * Revit's IndexTriangle and then appended.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
	[ExcludeFromCodeCoverage]
	public class IndexStreamTriangleAdapter : RevitAdapter<Autodesk.Revit.DB.DirectContext3D.IndexStreamTriangle>, IIndexStreamTriangle
	{
		public IndexStreamTriangleAdapter(Autodesk.Revit.DB.DirectContext3D.IndexStreamTriangle instance) : base(instance)
		{
		}

		public void AddTriangle(IIndexTriangle triangle)
		{
			// The triangle must implement IRevitAdapter, for example IndexTriangleAdapter;
			// otherwise the cast throws InvalidCastException. A null triangle makes the ToRevit
			// call throw NullReferenceException.
			Instance.AddTriangle(((IRevitAdapter)triangle).ToRevit<Autodesk.Revit.DB.DirectContext3D.IndexTriangle>());
		}
	}
}
