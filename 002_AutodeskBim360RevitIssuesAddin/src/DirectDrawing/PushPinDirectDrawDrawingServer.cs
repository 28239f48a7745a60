/*
 * Wraps a direct-draw DrawingServer for a single push pin. The static builder turns the pin into a
 * solid, a centre point and a colour, builds the server with an empty exclusion filter, and hands
 * its adapter to the RevitAdapter base, which exposes it as Instance. After that, bounding-box, id
 * and name queries are forwarded to Instance, and the pin itself is kept for callers.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.Revit.Issues.Addin.PushPins;
using Autodesk.Bim360.RevitAPI.Adapters;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;
using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Revit.DB;
using View = Autodesk.Revit.DB.View;

namespace Autodesk.Bim360.Revit.Issues.Addin.DirectDrawing
{
    [ExcludeFromCodeCoverage]
    public class PushPinDirectDrawDrawingServer : RevitAdapter<DrawingServerAdapter>, IPushPinDrawingServer
    {
        /// <summary>
        /// Positions of the x, y and z components in the pin's Center array.
        /// </summary>
        private const int IndexX = 0;
        private const int IndexY = 1;
        private const int IndexZ = 2;

        public PushPinDirectDrawDrawingServer(IAdapterFactory adapterFactory, IDrawingBufferStorageFactory bufferStorageFactory, IEnumConverter enumConverter,
            IUIDocument uiDocument,
            IPushPin pushPin)
            : base(CreateDrawingServer(adapterFactory, bufferStorageFactory, enumConverter, uiDocument, pushPin))
        {
            PushPin = pushPin;
        }

        private static DrawingServerAdapter CreateDrawingServer(IAdapterFactory adapterFactory, IDrawingBufferStorageFactory bufferStorageFactory, IEnumConverter enumConverter,
            IUIDocument uiDocument,
            IPushPin pushPin)
        {
            // This method must be static because it runs as an argument to the base constructor,
            // before the instance exists. A null pin gives a null solid, centre and colour.
            var pushPinSolid = pushPin?.ToSolid();
            var pushPinCenter = pushPin == null ? null : adapterFactory.CreateXYZ(pushPin.Center[IndexX], pushPin.Center[IndexY], pushPin.Center[IndexZ]);

            var color = pushPin?.Color;
            // The exclusion filter is always the empty string here.
            var exclusionFilter = string.Empty;
            var drawingServer = new DrawingServer(adapterFactory, bufferStorageFactory, uiDocument, pushPinSolid, pushPinCenter, color, exclusionFilter);
            var drawingServerAdapter = new DrawingServerAdapter(drawingServer, enumConverter);
            return drawingServerAdapter;
        }

        public IOutline GetBoundingBox(IView dbView)
        {
            // A null view stays null and is passed straight through. The hit-test handler calls
            // this with null.
            var revitView = dbView?.ToRevit<View>();
            var result = Instance.GetBoundingBox(revitView);
            // The raw outline result is wrapped in an adapter for callers.
            return new OutlineAdapter(result);
        }

        public Guid GetServerId()
        {
            return Instance.GetServerId();
        }

        public string GetName()
        {
            return Instance.GetName();
        }

        public IPushPin PushPin { get; }
    }
}
