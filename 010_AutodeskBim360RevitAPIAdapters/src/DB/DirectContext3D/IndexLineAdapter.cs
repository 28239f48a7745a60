/*
 * Wraps a Revit index line so that IndexStreamLineAdapter.AddLine can unwrap it through ToRevit.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
	[ExcludeFromCodeCoverage]
	public class IndexLineAdapter : RevitAdapter<Autodesk.Revit.DB.DirectContext3D.IndexLine>, IIndexLine
	{
		public IndexLineAdapter(Autodesk.Revit.DB.DirectContext3D.IndexLine instance) : base(instance)
		{
		}
	}
}
