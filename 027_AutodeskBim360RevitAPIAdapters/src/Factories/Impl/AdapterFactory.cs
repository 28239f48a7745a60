/*
 * Builds Revit API objects and returns them wrapped in adapter interfaces, so callers work only
 * with the adapter types. Adapter arguments are unwrapped through IRevitAdapter.ToRevit before the
 * native Revit constructor runs, and the result is wrapped again. Enum arguments are mapped to the
 * matching Revit enums by name through EnumConverter. Work that needs static Revit members is
 * passed on to the static adapters and the view factory given to the constructor. The Get methods
 * hand those same injected instances back unchanged.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Autodesk.Extensions;

using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D;
using Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D.Impl;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;
using Autodesk.Bim360.RevitAPI.Adapters.Helpers;

using BuiltInCategoryAdapter = Autodesk.Bim360.RevitAPI.Adapters.DB.BuiltInCategory;
using BuiltInCategoryRevit = Autodesk.Revit.DB.BuiltInCategory;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories.Impl
{
    [ExcludeFromCodeCoverage]
    public class AdapterFactory : IAdapterFactory
    {
        /// <summary>
        /// The static adapters are injected once and kept for the factory's lifetime; the Get
        /// methods below return these same instances.
        /// </summary>
        private readonly IDirectShapeStatic _directShapeStatic;
        private readonly IDrawContextStatic _drawContextStatic;
        private readonly IIndexTriangleStatic _indexTriangleStatic;
        private readonly IVertexPositionColoredStatic _vertexPositionColoredStatic;
        private readonly IVertexPositionNormalColoredStatic _vertexPositionNormalColoredStatic;
        private readonly IVertexPositionStatic _vertexPositionStatic;

        private readonly IViewFactory _viewFactory;

        /// <summary>
        /// Null until TemporaryGraphics is first read.
        /// </summary>
        private ITemporaryGraphicsFactory? _temporaryGraphics;


        public AdapterFactory(
            IDirectShapeStatic directShapeStatic
            , IDrawContextStatic drawContextStatic
            , IIndexTriangleStatic indexTriangleStatic
            , IVertexPositionColoredStatic vertexPositionColoredStatic
            , IVertexPositionNormalColoredStatic vertexPositionNormalColoredStatic
            , IVertexPositionStatic vertexPositionStatic
            , IViewFactory viewFactory)
        {
            _directShapeStatic = directShapeStatic;
            _drawContextStatic = drawContextStatic;
            _indexTriangleStatic = indexTriangleStatic;
            _vertexPositionColoredStatic = vertexPositionColoredStatic;
            _vertexPositionNormalColoredStatic = vertexPositionNormalColoredStatic;
            _vertexPositionStatic = vertexPositionStatic;
            _viewFactory = viewFactory;
        }

        public ITemporaryGraphicsFactory TemporaryGraphics
        {
            get
            {
                // Built on first access with new, not taken from the constructor, then reused on
                // every later read of this factory instance.
                if (_temporaryGraphics == null)
                {
                    _temporaryGraphics = new TemporaryGraphicsFactory();
                }

                return _temporaryGraphics;
            }
        }

        public IColorWithTransparency CreateColorWithTransparency(
            uint red, // The color red component.
            uint green, // The color green component.
            uint blue, // The color blue component.
            uint transparency // The transparency component.
        )
        {
            return new ColorWithTransparencyAdapter(new Autodesk.Revit.DB.ColorWithTransparency(red, green, blue, transparency));
        }

        public IDirectShape CreateDirectShape(IDocument document, IElementId elementId)
        {
            // Creation is passed to the injected static adapter, which receives the adapter
            // document and id as they are.
            return _directShapeStatic.CreateElement(document, elementId);
        }

        public IEffectInstance CreateEffectInstance(VertexFormatBits vertexFormatBits)
        {
            // The conversion matches by member name, so each adapter VertexFormatBits name must
            // also exist in the Revit enum, or Enum.Parse throws.
            var nativeVertexFormatBits = EnumConverter.Convert<VertexFormatBits, Autodesk.Revit.DB.DirectContext3D.VertexFormatBits>(vertexFormatBits);
            var nativeObject = new Autodesk.Revit.DB.DirectContext3D.EffectInstance(nativeVertexFormatBits);
            return new EffectInstanceAdapter(nativeObject);
        }

        public IElementId CreateElementId(long id)
        {
            return new ElementIdAdapter(new Autodesk.Revit.DB.ElementId(id));
        }

        public IList<IElementId> CreateElementIds(params long[] ids)
        {
            // Each id goes through CreateElementId(long); calling with no ids gives an empty list.
            return ids.Select(CreateElementId).ToList();
        }

        
        public IElementId CreateElementId(BuiltInCategoryAdapter categoryId)
        {
            // The category is turned into its name and parsed back to the adapter enum, then cast
            // through int and long to Revit's BuiltInCategory, so the numeric value, not the name,
            // must match the Revit category.
            var id = new Autodesk.Revit.DB.ElementId((BuiltInCategoryRevit)(long)(int)Autodesk.Extensions.Enum<BuiltInCategoryAdapter>.Parse(Autodesk.Extensions.Enum<BuiltInCategoryAdapter>.ToString(categoryId, true)));
            return new ElementIdAdapter(id);
        }

        public IIndexTriangle CreateIndexTriangle(
            long index0, // Index of the primitive's vertex.
            long index1, // Index of the primitive's vertex.
            long index2 // Index of the primitive's vertex.
        )
        {
            // The long indices are narrowed to int; in an unchecked context a value such as
            // 2147483648 wraps to -2147483648.
            var revitIndexTriangle = new Autodesk.Revit.DB.DirectContext3D.IndexTriangle((int)index0, (int)index1, (int)index2);
            return new IndexTriangleAdapter(revitIndexTriangle);
        }

        public IElementId CreateInvalidElementId()
        {
            return new ElementIdAdapter(Autodesk.Revit.DB.ElementId.InvalidElementId);
        }

        /// <summary>
        /// The size is counted in short integers, as the parameter name says, and is passed
        /// straight to the Revit IndexBuffer.
        /// </summary>
        public IIndexBuffer CreateIndexBuffer(int sizeInShortInts)
        {
            return new IndexBufferAdapter(new Autodesk.Revit.DB.DirectContext3D.IndexBuffer(sizeInShortInts));
        }

        public IIndexLine CreateIndexLine(int index0, int index1)
        {
            return new IndexLineAdapter(new Autodesk.Revit.DB.DirectContext3D.IndexLine(index0, index1));
        }

        public IOutline CreateOutline(
            IXYZ minimumPoint, // The minimum point of the outline.
            IXYZ maximumPoint // The maximum point of the outline.
        )
        {
            // Both points are checked for null before the cast; an IXYZ that does not implement
            // IRevitAdapter fails with InvalidCastException.
            Check.IsNotNull(minimumPoint, nameof(minimumPoint));
            Check.IsNotNull(maximumPoint, nameof(maximumPoint));
            var minimumPointRevit = ((IRevitAdapter)minimumPoint).ToRevit<Autodesk.Revit.DB.XYZ>();
            var maximumPointRevit = ((IRevitAdapter)maximumPoint).ToRevit<Autodesk.Revit.DB.XYZ>();
            return new OutlineAdapter(new Autodesk.Revit.DB.Outline(minimumPointRevit, maximumPointRevit));
        }

        public ITransaction CreateTransaction(IDocument document)
        {
            // The transaction adapter receives the adapter document itself, not an unwrapped Revit
            // document.
            return new TransactionAdapter(document);
        }

        public IVertexBuffer CreateVertexBuffer(int sizeInFloats)
        {
            return new VertexBufferAdapter(new Autodesk.Revit.DB.DirectContext3D.VertexBuffer(sizeInFloats));
        }

        public IVertexFormat CreateVertexFormat(VertexFormatBits vertexFormatBits)
        {
            var nativeVertexFormatBits = EnumConverter.Convert<VertexFormatBits, Autodesk.Revit.DB.DirectContext3D.VertexFormatBits>(vertexFormatBits);
            var nativeObject = new Autodesk.Revit.DB.DirectContext3D.VertexFormat(nativeVertexFormatBits);
            return new VertexFormatAdapter(nativeObject);
        }

        public IVertexPosition CreateVertexPosition(IXYZ position)
        {
            Check.IsNotNull(position, nameof(position));
            // The position is unwrapped to a Revit XYZ, wrapped in a native VertexPosition, then
            // wrapped again in its adapter.
            return new VertexPositionAdapter(new Autodesk.Revit.DB.DirectContext3D.VertexPosition(((IRevitAdapter)position).ToRevit<Autodesk.Revit.DB.XYZ>()));
        }

        public IVertexPositionColored CreateVertexPositionColored(IXYZ position, IColorWithTransparency color)
        {
            // Color is checked before position, so when both are null the exception names color.
            Check.IsNotNull(color, nameof(color));
            Check.IsNotNull(position, nameof(position));
            return new VertexPositionColoredAdapter(
                new Autodesk.Revit.DB.DirectContext3D.VertexPositionColored(
                    ((IRevitAdapter)position).ToRevit<Autodesk.Revit.DB.XYZ>()
                    , ((IRevitAdapter)color).ToRevit<Autodesk.Revit.DB.ColorWithTransparency>()
                )
            );
        }

        public IVertexPositionNormalColored CreateVertexPositionNormalColored(IXYZ position, IXYZ normal, IColorWithTransparency color)
        {
            Check.IsNotNull(position, nameof(position));
            Check.IsNotNull(normal, nameof(normal));
            Check.IsNotNull(color, nameof(color));
            var vertexPositionNormalColor = new Autodesk.Revit.DB.DirectContext3D.VertexPositionNormalColored(
                        ((IRevitAdapter)position).ToRevit<Autodesk.Revit.DB.XYZ>()
                        , ((IRevitAdapter)normal).ToRevit<Autodesk.Revit.DB.XYZ>()
                        , ((IRevitAdapter)color).ToRevit<Autodesk.Revit.DB.ColorWithTransparency>()
                    );
            return new VertexPositionNormalColoredAdapter(vertexPositionNormalColor);

        }

        public IView CreateView(object view)
        {
            Check.IsNotNull(view, nameof(view));
            // The argument is typed object so callers need no Revit types; anything that is not a
            // Revit View throws ArgumentException before the view factory is used.
            var revitView = view as Autodesk.Revit.DB.View ?? throw new ArgumentException($"The {nameof(view)} parameter must be an {typeof(Autodesk.Revit.DB.View)}.", nameof(view));
            return _viewFactory.Create(revitView);
        }

        public IXYZ CreateXYZ()
        {
            return new XYZAdapter(new Autodesk.Revit.DB.XYZ());
        }

        public IXYZ CreateXYZ(
            double x, // The X coordinate.
            double y, // The Y coordinate.
            double z // The Z coordinate.
        )
        {
            return new XYZAdapter(new Autodesk.Revit.DB.XYZ(x, y, z));
        }

        /// <summary>
        /// The Get methods return the injected static adapters, so every caller shares one instance
        /// per factory.
        /// </summary>
        public IDrawContextStatic GetDrawContext()
        {
            return _drawContextStatic;
        }

        public IIndexTriangleStatic GetIndexTriangle()
        {
            return _indexTriangleStatic;
        }

        public IVertexPositionStatic GetVertexPosition()
        {
            return _vertexPositionStatic;
        }

        public IVertexPositionColoredStatic GetVertexPositionColored()
        {
            return _vertexPositionColoredStatic;
        }

        public IVertexPositionNormalColoredStatic GetVertexPositionNormalColored()
        {
            return _vertexPositionNormalColoredStatic;
        }
    }
}
