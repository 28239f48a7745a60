/*
 * Draw context: IsTransparentPass reports the current pass kind. FlushBuffer draws primitiveCount
 * primitives of primitiveType from the given buffers, beginning at start.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D
{
    /// <summary>
    /// Interface for DrawContext class
    /// </summary>
    public interface IDrawContext
    {
        bool IsTransparentPass();
        void FlushBuffer(IVertexBuffer vertexBuffer, int vertexCount, IIndexBuffer indexBuffer, int indexCount, IVertexFormat vertexFormat, IEffectInstance effectInstance, PrimitiveType primitiveType, int start, int primitiveCount);
    }
}
