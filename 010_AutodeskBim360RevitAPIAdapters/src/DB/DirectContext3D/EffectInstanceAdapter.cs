/*
 * Wraps a Revit effect instance so it can travel as IEffectInstance and be unwrapped again by
 * DrawContextAdapter.FlushBuffer.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
	[ExcludeFromCodeCoverage]
	public class EffectInstanceAdapter : RevitAdapter<Autodesk.Revit.DB.DirectContext3D.EffectInstance>, IEffectInstance
	{
		public EffectInstanceAdapter(Autodesk.Revit.DB.DirectContext3D.EffectInstance instance) : base(instance)
		{
		}

		public bool IsValid()
		{
			return Instance.IsValid();
		}
	}
}
