/*
 * Draws a single geometry object in Revit views through DirectContext3D, and can also write it to
 * the document as a DirectShape. All three buffer storages are rebuilt on the first RenderScene
 * call, or whenever any of them reports it needs an update for the display style. During a
 * rebuild, FaceExtractor splits the solid's faces into transparent and opaque meshes, the solid's
 * edges go into an edge storage, and DrawingProcessor fills the buffers shifted by the offset.
 * Each render pass then flushes the face storage that matches the pass, plus the edges. Faces are
 * skipped in wireframe and edges in shading.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Bim360.RevitAPI.Adapters;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.DirectContext3D;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;

namespace Autodesk.Bim360.Revit.Issues.Addin.DirectDrawing
{
    public sealed class DrawingServer : IDrawingServer
    {
        #region Fields
        /// <summary>
        /// Solids whose volume is at or below this value get no faces or edges, so their buffers
        /// stay empty.
        /// </summary>
        public static readonly double MinimumVolume = 0.000001;
        private readonly IAdapterFactory             _adapterFactory;
        private readonly IDrawingBufferStorageFactory _bufferStorageFactory;
        /// <summary>
        /// Not readonly because the DrawingProcessor property creates it lazily.
        /// </summary>
        private          IDrawingProcessor            _drawingProcessor;
        private readonly IColorWithTransparency      _defaultColor;
        private readonly IDocument                   _document;
        private readonly IDrawContextStatic          _drawContextStatic;
        private readonly Guid                        _guid;
        private readonly IGeometryObject             _geomObj;
        private readonly IXYZ                        _offset;
        private readonly string                      _userId;

        /// <summary>
        /// These three are always replaced together in CreateBufferStorageForElement. RenderScene
        /// treats any null or outdated one as a signal to rebuild all three.
        /// </summary>
        private IDrawingBufferStorage _nonTransparentFaceBufferStorage;
        private IDrawingBufferStorage _transparentFaceBufferStorage;
        private IDrawingBufferStorage _edgeBufferStorage;
        private        IFaceExtractor         _faceExtractor;
        #endregion

        #region Public Constructors
        /// <summary>
        /// Chains to the private constructor with an empty user id, then stores the geometry. The
        /// geometry may be null, in which case RenderScene draws nothing.
        /// </summary>
        public DrawingServer(IAdapterFactory adapterFactory, IDrawingBufferStorageFactory bufferStorageFactory,
                             IDocument       doc,            IGeometryObject                geomObj,
                             IXYZ            offset = null,  IColorWithTransparency         color = null,
                             Guid            serverId = default(Guid))
            : this( adapterFactory, bufferStorageFactory, doc, offset, color, string.Empty, serverId )
        {
            _geomObj = geomObj;
        }
        #endregion

        #region Private Constructors
        private DrawingServer(IAdapterFactory adapterFactory, IDrawingBufferStorageFactory bufferStorageFactory,
                              IDocument       doc,           IXYZ                         offset = null,
                              IColorWithTransparency         color  = null,
                              string                         userId = "",
                              Guid                           guid   = default(Guid))
        {
            _adapterFactory       = adapterFactory       ?? throw new ArgumentNullException( nameof( adapterFactory ) );
            _bufferStorageFactory = bufferStorageFactory ?? throw new ArgumentNullException( nameof (bufferStorageFactory) );
            _userId               = userId;
            _document             = doc                  ?? throw new ArgumentNullException( nameof( doc ) );
            _drawContextStatic    = _adapterFactory.GetDrawContext();
            // Without an offset, a default XYZ from the factory is used. The offset shifts both
            // the rendered buffers and the bounding box.
            _offset               = offset               ?? adapterFactory.CreateXYZ();
            // The default is mid grey (127, 127, 127) with transparency 100, used for faces that
            // have no material.
            _defaultColor         = color                ?? _adapterFactory.CreateColorWithTransparency(127, 127, 127, 100);
            // An empty guid is replaced by a fresh one, so servers created without an id each get
            // a distinct server id.
            _guid                 = guid == Guid.Empty   ? Guid.NewGuid() : guid;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Created on first read if none was set; the setter lets another extractor be supplied
        /// before rendering.
        /// </summary>
        public IFaceExtractor FaceExtractor
        {
            get
            {
                if ( _faceExtractor == null )
                {
                    _faceExtractor = new FaceExtractor( _adapterFactory );
                }
                return _faceExtractor;
            }
            set => _faceExtractor = value;
        }

        public IDrawingProcessor DrawingProcessor
        {
            get
            {
                if ( _drawingProcessor == null )
                {
                    _drawingProcessor = new DrawingProcessor( _adapterFactory );
                }
                return _drawingProcessor;
            }
        }
        #endregion

        #region Public Methods

        public void Dispose()
        {
            ((IDisposable) _defaultColor)?.Dispose();
        }

        /// <summary>
        /// Adds the geometry to the document as a DirectShape created with element id 0. This is
        /// independent of the DirectContext3D drawing path.
        /// </summary>
        public void Execute()
        {
            var directShape = _adapterFactory.CreateDirectShape( _document, _adapterFactory.CreateElementId( 0L ) );
            directShape.AppendShape( new List< IGeometryObject > { _geomObj } );
        }

        public Guid GetServerId()
        {
            return _guid;
        }

        public string GetUserId()
        {
            return _userId;
        }

        public string GetVendorId()
        {
            return Constants.RiaVendorId;
        }

        public string GetName()
        {
            return Constants.RiaDrawingServerName;
        }

        public string GetDescription()
        {
            return Constants.RiaDrawingServerDescription;
        }

        public string GetApplicationId()
        {
            return string.Empty;
        }

        public string GetSourceId()
        {
            return string.Empty;
        }

        public bool UsesHandles()
        {
            return false;
        }

        /// <summary>
        /// Throws on a null view. Otherwise the server only draws in views whose document equals
        /// the one it was built for.
        /// </summary>
        public bool CanExecute( IView view )
        {
            if ( view == null )
            {
                throw new ArgumentNullException( nameof( view ) );
            }
            return view.Document.Equals( _document );
        }

        /// <summary>
        /// For a solid, the outline is its bounding box moved by the offset. For example, box
        /// (0,0,0)-(1,1,1) with offset (5,0,0) gives (5,0,0)-(6,1,1).
        /// </summary>
        public IOutline GetBoundingBox( IView dBView )
        {
            if ( !( _geomObj is ISolid solid ) )
            {
                // Any non-solid geometry, including null, yields a zero-size outline at the offset
                // point.
                return _adapterFactory.CreateOutline( _offset, _offset );
            }
            var box = solid.GetBoundingBox();
            var min = box.Min.Add( _offset );
            var max = box.Max.Add( _offset );
            var outline = _adapterFactory.CreateOutline( min, max );
            return outline;
        }

        public bool UseInTransparentPass( IView dBView )
        {
            return true;
        }

        public void RenderScene( IView view, DisplayStyle displayStyle )
        {
            // If any one storage is missing or stale, all three are rebuilt for the current
            // display style.
            if ( _nonTransparentFaceBufferStorage == null       ||
                 _nonTransparentFaceBufferStorage.NeedsUpdate( displayStyle ) ||
                 _transparentFaceBufferStorage    == null       ||
                 _transparentFaceBufferStorage.NeedsUpdate( displayStyle ) ||
                 _edgeBufferStorage               == null       ||
                 _edgeBufferStorage.NeedsUpdate( displayStyle ) )
            {
                // With no geometry the method returns before drawing. The storages stay null, so
                // this check runs again on the next call.
                if ( _geomObj != null )
                {
                    CreateBufferStorageForElement( _geomObj, displayStyle );

                }
                else
                {
                    return;
                }

            }

            // UseInTransparentPass returns true, so the host calls this method once per pass. Each
            // pass flushes only the faces sorted into the matching storage.
            var faceBufferStorage = _drawContextStatic.IsTransparentPass() ? _transparentFaceBufferStorage : _nonTransparentFaceBufferStorage;

            if ( displayStyle != DisplayStyle.Wireframe                   &&     // Wireframe does not need any faces
                 faceBufferStorage                         != null         &&
                 faceBufferStorage.PrimitiveCount          >  0 )
            {
                // Draws the faces as a triangle list, starting at primitive 0 and covering
                // PrimitiveCount triangles.
                _drawContextStatic.FlushBuffer( faceBufferStorage.VertexBuffer, faceBufferStorage.VertexBufferCount,
                                                faceBufferStorage.IndexBuffer,  faceBufferStorage.IndexBufferCount,
                                                faceBufferStorage.VertexFormat, faceBufferStorage.EffectInstance,
                                                PrimitiveType.TriangleList,     0, faceBufferStorage.PrimitiveCount );
            }

            // Edges are flushed as lines in every pass unless the style is Shading; a storage with
            // no primitives is skipped.
            if ( displayStyle != DisplayStyle.Shading                                 &&
                 _edgeBufferStorage?.PrimitiveCount            > 0 )
            {
                _drawContextStatic.FlushBuffer( _edgeBufferStorage.VertexBuffer, _edgeBufferStorage.VertexBufferCount,
                                                _edgeBufferStorage.IndexBuffer,  _edgeBufferStorage.IndexBufferCount,
                                                _edgeBufferStorage.VertexFormat, _edgeBufferStorage.EffectInstance,
                                                PrimitiveType.LineList,          0,                 _edgeBufferStorage.PrimitiveCount );
            }
        }
        #endregion

        #region Non-Public Methods
        /// <summary>
        /// Creates fresh storages every time, so earlier buffers are replaced rather than updated.
        /// </summary>
        private void CreateBufferStorageForElement(IGeometryObject geoObj, DisplayStyle displayStyle)
        {
            _nonTransparentFaceBufferStorage = _bufferStorageFactory.Create( _adapterFactory, displayStyle );
            _transparentFaceBufferStorage    = _bufferStorageFactory.Create( _adapterFactory, displayStyle );
            _edgeBufferStorage               = _bufferStorageFactory.Create( _adapterFactory, displayStyle );

            // Non-solid geometry and solids at or below MinimumVolume leave all storages empty,
            // but the storages are still passed to the processor below.
            if ( geoObj is ISolid solid && solid.Volume > MinimumVolume )
            {
                AddFacesToBufferStorage( solid );
                AddEdgesToBufferStorage( solid );
            }

            // Processing runs after every face and edge has been added, and applies the same
            // offset that GetBoundingBox uses.
            DrawingProcessor.ProcessFaces( _nonTransparentFaceBufferStorage, _offset );
            DrawingProcessor.ProcessFaces( _transparentFaceBufferStorage,    _offset );
            DrawingProcessor.ProcessEdges( _edgeBufferStorage,               _offset );
        }

        private void AddEdgesToBufferStorage(ISolid solid)
        {
            _edgeBufferStorage.AddRange(solid.Edges.ToArray<IEdge>());
        }

        private void AddFacesToBufferStorage( ISolid solid )
        {
            // Each extracted face comes with a flag: flagged faces go to the transparent storage
            // and the rest to the opaque one.
            var facesAndTransparency = FaceExtractor.ExtractFaces( solid, _document, _defaultColor );
            foreach ( var (meshInfo, transparent) in facesAndTransparency )
            {
                var storage = transparent ? _transparentFaceBufferStorage : _nonTransparentFaceBufferStorage;
                storage.Add( meshInfo );
            }
        }
        #endregion
    }
}
