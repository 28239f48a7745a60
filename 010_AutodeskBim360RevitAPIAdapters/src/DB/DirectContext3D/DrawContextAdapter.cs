/*
 * Forwards draw calls to Revit's static DirectContext3D draw context. Before each FlushBuffer call
 * it unwraps every adapter argument back to its Revit object through ToRevit, and it converts the
 * primitive type through the injected enum converter. Callers can then issue draws against
 * IDrawContext without touching Revit types.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
	[ExcludeFromCodeCoverage]
	public class DrawContextAdapter : IDrawContext
	{
		/// <summary>
		/// Maps this library's PrimitiveType values onto Revit's PrimitiveType on every FlushBuffer
		/// call.
		/// </summary>
		private readonly Factories.IEnumConverter _enumConverter;

		public DrawContextAdapter(Factories.IEnumConverter enumConverter)
		{
			_enumConverter = enumConverter;
		}

		public bool IsTransparentPass()
		{
			return Autodesk.Revit.DB.DirectContext3D.DrawContext.IsTransparentPass();
		}

		public void FlushBuffer(IVertexBuffer vertexBuffer, int vertexCount, IIndexBuffer indexBuffer, int indexCount, IVertexFormat vertexFormat, IEffectInstance effectInstance, PrimitiveType primitiveType, int start, int primitiveCount)
		{
			var primitiveTypeRevit = _enumConverter.Convert<PrimitiveType, Autodesk.Revit.DB.DirectContext3D.PrimitiveType>(primitiveType);
			// Each buffer, format and effect argument is cast to IRevitAdapter. If one of them
			// does not implement it, the cast throws InvalidCastException. If one is null, the
			// ToRevit call throws NullReferenceException before Revit is reached.
			Autodesk.Revit.DB.DirectContext3D.DrawContext.FlushBuffer(((IRevitAdapter)vertexBuffer).ToRevit<Autodesk.Revit.DB.DirectContext3D.VertexBuffer>(), vertexCount, ((IRevitAdapter)indexBuffer).ToRevit<Autodesk.Revit.DB.DirectContext3D.IndexBuffer>(), indexCount, ((IRevitAdapter)vertexFormat).ToRevit<Autodesk.Revit.DB.DirectContext3D.VertexFormat>(), ((IRevitAdapter)effectInstance).ToRevit<Autodesk.Revit.DB.DirectContext3D.EffectInstance>(), primitiveTypeRevit, start, primitiveCount);
		}
	}
}
