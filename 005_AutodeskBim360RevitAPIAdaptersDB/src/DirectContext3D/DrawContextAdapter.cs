/*
 * Forwards draw calls to Revit's static DirectContext3D DrawContext. Each buffer, format and
 * effect argument is converted with ToRevit to its Revit type, and the primitive type is mapped
 * through the injected enum converter before the call.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D;

[ExcludeFromCodeCoverage]
public class DrawContextAdapter : IDrawContext
{
  /// <summary>
  /// FlushBuffer dereferences this converter, so it must be non-null before the first flush.
  /// </summary>
  private readonly IEnumConverter _enumConverter;

  public DrawContextAdapter( IEnumConverter enumConverter )
  {
    _enumConverter = enumConverter;
  }

  /// <inheritdoc />
  public bool IsTransparentPass() =>
    Revit.DB.DirectContext3D.DrawContext.IsTransparentPass();

  public void FlushBuffer( IVertexBuffer vertexBuffer, int vertexCount,
                IIndexBuffer indexBuffer,
                int indexCount, IVertexFormat vertexFormat,
                IEffectInstance effectInstance,
                PrimitiveType primitiveType, int start, int primitiveCount )
  {
    // The two PrimitiveType enums are separate types, so the value is mapped through the converter
    // rather than cast.
    var revitPrimitiveType =
      _enumConverter.Convert<PrimitiveType,
       Revit.DB.DirectContext3D.PrimitiveType>( primitiveType );

    // Counts, start and primitiveCount pass through unchanged.
    Revit.DB.DirectContext3D.DrawContext.FlushBuffer(
     vertexBuffer.ToRevit<Revit.DB.DirectContext3D.VertexBuffer>(),
     vertexCount, indexBuffer.ToRevit<Revit.DB.DirectContext3D.IndexBuffer>(),
     indexCount, vertexFormat.ToRevit<Revit.DB.DirectContext3D.VertexFormat>(),
     effectInstance.ToRevit<Revit.DB.DirectContext3D.EffectInstance>(),
     revitPrimitiveType, start, primitiveCount );
  }
}
