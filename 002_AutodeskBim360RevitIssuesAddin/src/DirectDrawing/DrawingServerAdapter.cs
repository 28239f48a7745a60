/*
 * Adapts an IDrawingServer to Revit's IDirectContext3DServer so Revit can call it. Each Revit View
 * is wrapped through a single ViewFactory and each call is forwarded. The display style is
 * converted to the adapter enum, and the bounding box is unwrapped back to a Revit Outline.
 * GetServiceId is answered here rather than by the wrapped server, and names the built-in
 * DirectContext3D service.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;
using Autodesk.Bim360.RevitAPI.Adapters.Factories.Impl;
using Autodesk.Bim360.RevitAPI.Adapters.Helpers;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.DirectContext3D;
using Autodesk.Revit.DB.ExternalService;
using Autodesk.Revit.DB.ExternalService.ExternalServices;

namespace Autodesk.Bim360.Revit.Issues.Addin.DirectDrawing
{
    [ExcludeFromCodeCoverage]
    public sealed class DrawingServerAdapter : IDirectContext3DServer
    {
        #region Fields
        private readonly IDrawingServer _instance;
        private readonly IViewFactory   _viewFactory;
        #endregion

        #region Public Constructors
        public DrawingServerAdapter( IDrawingServer instance )
        {
            _instance    = instance;
            _viewFactory = new ViewFactory();
        }
        #endregion
        #region Public Methods

        public void Execute()
        {
            _instance.Execute();
        }

        public Guid GetServerId()
        {
            return _instance.GetServerId();
        }

        public string GetUserId()
        {
            return _instance.GetUserId();
        }

        public string GetVendorId()
        {
            return _instance.GetVendorId();
        }

        public ExternalServiceId GetServiceId()
        {
            return ExternalServices.BuiltInExternalServices.DirectContext3DService;
        }

        public string GetName()
        {
            return _instance.GetName();
        }

        public string GetDescription()
        {
            return _instance.GetDescription();
        }

        public string GetApplicationId()
        {
            return _instance.GetApplicationId();
        }

        public string GetSourceId()
        {
            return _instance.GetSourceId();
        }

        public bool UsesHandles()
        {
            return _instance.UsesHandles();
        }

        /// <summary>
        /// A null Revit view is passed on as a null IView, so DrawingServer.CanExecute throws
        /// ArgumentNullException for it.
        /// </summary>
        public bool CanExecute( View dBView )
        {
            var view = dBView == null ? null : _viewFactory.Create( dBView );
            return _instance.CanExecute( view );
        }

        [ExcludeFromCodeCoverage]
        public Outline GetBoundingBox( View dBView )
        {
            // The wrapped server's outline must also implement IRevitAdapter, or the cast fails.
            // ToRevit then yields the underlying Outline.
            return ((RevitAPI.Adapters.IRevitAdapter) _instance.GetBoundingBox( _viewFactory.Create( dBView ) )).ToRevit< Outline >();
        }

        public bool UseInTransparentPass(View dBView)
        {
            var view = _viewFactory.Create( dBView );
            return _instance.UseInTransparentPass( view );
        }

        /// <summary>
        /// Disposal is forwarded, so the wrapped server is released together with this adapter.
        /// </summary>
        public void Dispose()
        {
            _instance.Dispose();
        }

        public void RenderScene( View dBView, Autodesk.Revit.DB.DisplayStyle displayStyle )
        {
            // Maps Revit's DisplayStyle onto the adapter library's DisplayStyle, which
            // DrawingServer uses to decide whether to draw faces and edges.
            var style = EnumConverter.Convert< Autodesk.Revit.DB.DisplayStyle, RevitAPI.Adapters.DB.DisplayStyle >( displayStyle );
            _instance.RenderScene( _viewFactory.Create( dBView ), style );
        }
        #endregion
    }
}
