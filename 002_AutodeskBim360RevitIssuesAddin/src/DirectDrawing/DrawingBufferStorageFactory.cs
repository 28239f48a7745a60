/*
 * Creates a fresh DrawingBufferStorage for the given display style; the adapter factory argument
 * is not used.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;

namespace Autodesk.Bim360.Revit.Issues.Addin.DirectDrawing
{
    public class DrawingBufferStorageFactory : IDrawingBufferStorageFactory
    {
        /// <inheritdoc/>
        public IDrawingBufferStorage Create(IAdapterFactory adapterFactory, DisplayStyle displayStyle)
        {
            // The concrete type is internal, so callers outside the assembly only see it as
            // IDrawingBufferStorage.
            return new DrawingBufferStorage(displayStyle);
        }
    }
}
