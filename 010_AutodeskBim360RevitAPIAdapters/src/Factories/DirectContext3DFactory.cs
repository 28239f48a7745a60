/*
 * Creates adapters for Revit DirectContext3D rendering objects: vertices, index primitives,
 * buffers, vertex formats and effect instances. Create methods unwrap adapter arguments to Revit
 * types, build the Revit object and wrap it. Get methods return a new adapter for each vertex or
 * index type's static helpers. The enum converter supplied at construction maps this library's
 * VertexFormatBits to Revit's by member name, and it is also passed to each new draw context.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D;
using Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D.Impl;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories
{
    [ExcludeFromCodeCoverage]
    public class DirectContext3DFactory : IDirectContext3DFactory
    {
        private readonly IEnumConverter _enumConverter;

        public DirectContext3DFactory(IEnumConverter enumConverter)
        {
            _enumConverter = enumConverter;
        }

        /// <summary>
        /// Each call returns a new draw context, and all of them share this factory's converter.
        /// </summary>
        public IDrawContext CreateDrawContext()
        {
            return new DrawContextAdapter(_enumConverter);
        }

        public IVertexPositionNormalColoredStatic GetVertexPositionNormalColored()
        {
            return new VertexPositionNormalColoredStaticAdapter();
        }

        public IVertexPositionNormalColored CreateVertexPositionNormalColored(IXYZ position, IXYZ normal,
            IColorWithTransparency color)
        {
            // Position, normal and color must each be non-null and wrap the matching Revit type,
            // or ToRevit fails before the vertex is built.
            var revitVertexPositionNormalColored = new Autodesk.Revit.DB.DirectContext3D.VertexPositionNormalColored(
                position.ToRevit<Autodesk.Revit.DB.XYZ>(),
                normal.ToRevit<Autodesk.Revit.DB.XYZ>(),
                color.ToRevit<Autodesk.Revit.DB.ColorWithTransparency>());

            return new VertexPositionNormalColoredAdapter(revitVertexPositionNormalColored);
        }

        public IVertexPositionColoredStatic GetVertexPositionColored()
        {
            return new VertexPositionColoredStaticAdapter();
        }

        public IVertexPositionColored CreateVertexPositionColored(IXYZ position,
            IColorWithTransparency color)
        {
            var revitVertexPositionColored = new Autodesk.Revit.DB.DirectContext3D.VertexPositionColored(position.ToRevit<Autodesk.Revit.DB.XYZ>(),
                color.ToRevit<Autodesk.Revit.DB.ColorWithTransparency>());

            return new VertexPositionColoredAdapter(revitVertexPositionColored);
        }

        public IVertexPositionStatic GetVertexPosition()
        {
            return new VertexPositionStaticAdapter();
        }

        public IVertexPosition CreateVertexPosition(IXYZ position)
        {
            var revitVertexPosition = new Autodesk.Revit.DB.DirectContext3D.VertexPosition(position.ToRevit<Autodesk.Revit.DB.XYZ>());
            return new VertexPositionAdapter(revitVertexPosition);
        }

        public IIndexTriangleStatic GetIndexTriangle()
        {
            return new IndexTriangleStaticAdapter();
        }

        /// <summary>
        /// The size counts 16-bit short integers, not bytes, and is passed on unchanged.
        /// </summary>
        public IIndexBuffer CreateIndexBuffer(int sizeInShortInts)
        {
            return new IndexBufferAdapter(new Autodesk.Revit.DB.DirectContext3D.IndexBuffer(
                sizeInShortInts));
        }

        public IIndexLine CreateIndexLine(int index0, int index1)
        {
            return new IndexLineAdapter(new Autodesk.Revit.DB.DirectContext3D.IndexLine(index0, index1));
        }

        public IIndexTriangle CreateIndexTriangle(long index0, long index1, long index2)
        {
            // Indices are narrowed to int with a plain cast for Revit's IndexTriangle. In an
            // unchecked context, 2147483648 becomes -2147483648.
            Autodesk.Revit.DB.DirectContext3D.IndexTriangle revitIndexTriangle =
                new Autodesk.Revit.DB.DirectContext3D.IndexTriangle((int)index0, (int)index1, (int)index2);
            return new IndexTriangleAdapter(revitIndexTriangle);
        }

        public IVertexFormat CreateVertexFormat(VertexFormatBits vertexFormatBits)
        {
            // A flags value without a single member name of its own, such as an OR of two flags
            // with no name, makes GetName return null, and the conversion then throws.
            var formatBits = _enumConverter.Convert<VertexFormatBits, Autodesk.Revit.DB.DirectContext3D.VertexFormatBits>(vertexFormatBits);
            Autodesk.Revit.DB.DirectContext3D.VertexFormat vertexFormat = new Autodesk.Revit.DB.DirectContext3D.VertexFormat(formatBits);
            return new VertexFormatAdapter(vertexFormat);
        }

        public IEffectInstance CreateEffectInstance(VertexFormatBits vertexFormatBits)
        {
            var revitVertexFormatBits = _enumConverter.Convert<VertexFormatBits, Autodesk.Revit.DB.DirectContext3D.VertexFormatBits>(
                vertexFormatBits);
            var revitEffectInstance = new Autodesk.Revit.DB.DirectContext3D.EffectInstance(revitVertexFormatBits);
            return new EffectInstanceAdapter(revitEffectInstance);
        }

        /// <summary>
        /// The size counts floats, not vertices or bytes.
        /// </summary>
        public IVertexBuffer CreateVertexBuffer(int sizeInFloats)
        {
            return new VertexBufferAdapter(new Autodesk.Revit.DB.DirectContext3D.VertexBuffer(sizeInFloats));
        }
    }
}
