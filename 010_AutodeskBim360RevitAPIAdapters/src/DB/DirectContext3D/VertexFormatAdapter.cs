/*
 * Wraps a Revit vertex format so it can be checked for validity and later unwrapped by
 * DrawContextAdapter.FlushBuffer.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
	[ExcludeFromCodeCoverage]
	public class VertexFormatAdapter : RevitAdapter<Autodesk.Revit.DB.DirectContext3D.VertexFormat>, IVertexFormat
	{
		public VertexFormatAdapter(Autodesk.Revit.DB.DirectContext3D.VertexFormat instance) : base(instance)
		{
		}

		public bool IsValid()
		{
			return Instance.IsValid();
		}
	}
}
