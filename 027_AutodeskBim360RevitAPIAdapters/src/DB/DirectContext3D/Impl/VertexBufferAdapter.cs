/*
 * Forwards each call to the wrapped vertex buffer held in Instance, and wraps every vertex stream
 * it returns in a new adapter so callers see only the interface types. Dispose releases the
 * wrapped buffer, and subclasses can override the protected overload.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D.Impl
{
    using System.Diagnostics.CodeAnalysis;

    [ExcludeFromCodeCoverage]
    public class VertexBufferAdapter : RevitAdapter<Autodesk.Revit.DB.DirectContext3D.VertexBuffer>, IVertexBuffer
    {
        public VertexBufferAdapter( Autodesk.Revit.DB.DirectContext3D.VertexBuffer instance )
            : base( instance )
        {
        }

        public void Dispose()
        {
            this.Dispose( true );
            System.GC.SuppressFinalize( this );
        }

        /// <summary>
        /// Each call builds a new adapter around the stream the buffer returns; nothing is cached.
        /// </summary>
        public IVertexStreamPositionNormalColored GetVertexStreamPositionNormalColored()
        {
            return new VertexStreamPositionNormalColoredAdapter( this.Instance.GetVertexStreamPositionNormalColored() );
        }

        public IVertexStreamPosition GetVertexStreamPosition()
        {
            return new VertexStreamPositionAdapter( this.Instance.GetVertexStreamPosition() );
        }

        public IVertexStreamPositionColored GetVertexStreamPositionColored()
        {
            var instance = this.Instance.GetVertexStreamPositionColored();
            return new VertexStreamPositionColoredAdapter( instance );
        }

        public bool IsValid()
        {
            return this.Instance.IsValid();
        }

        /// <summary>
        /// The size goes through unchanged, so any check on it is left to the wrapped buffer.
        /// </summary>
        public void Map( int sizeInFloats )
        {
            this.Instance.Map( sizeInFloats );
        }

        public void Unmap()
        {
            this.Instance.Unmap();
        }

        /// <summary>
        /// Only the disposing path releases the wrapped buffer; passing false releases nothing, and
        /// this class declares no finalizer.
        /// </summary>
        protected virtual void Dispose( bool disposing )
        {
            if( disposing )
            {
                this.Instance.Dispose();
            }
        }
    }
}
