/*
 * Draws push pins through a direct-draw service by creating one drawing server per pin,
 * registering it, and adding its id to the service's active set. Draw always calls Reset first, so
 * each call replaces the previous set of pin servers. _servers maps each pin's Guid to its server
 * so that GetServer can find it later, for example during hit testing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Bim360.Revit.Issues.Addin.Extensions;
using Autodesk.Bim360.Revit.Issues.Addin.Helpers;
using Autodesk.Bim360.Revit.Issues.Addin.PushPins;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.ExternalService;
using Autodesk.Bim360.RevitAPIUI.Adapters;

namespace Autodesk.Bim360.Revit.Issues.Addin.DirectDrawing
{
    public class PushPinDirectDrawDrawer : IPushPinDrawer
    {
        private readonly IPushPinDrawingServerFactory _pushPinDrawingServerFactory;
        private readonly IViewHelpers _viewHelpers;
        private readonly IMultiServerService _drawingService;
        /// <summary>
        /// Holds only the servers from the latest Draw call. Reset clears it.
        /// </summary>
        private readonly IDictionary<Guid, IPushPinDrawingServer> _servers = new Dictionary<Guid, IPushPinDrawingServer>();

        public PushPinDirectDrawDrawer(
            IDirectContext3DServiceFactory directContext3DServiceFactory,
            IPushPinDrawingServerFactory pushPinDrawingServerFactory,
            IViewHelpers viewHelpers)
        {
            _pushPinDrawingServerFactory = pushPinDrawingServerFactory;
            _viewHelpers = viewHelpers;
            _drawingService = directContext3DServiceFactory.Create();
        }

        public void Draw(IUIDocument uiDocument, IEnumerable<IPushPin> pushPins)
        {
            Reset(uiDocument.Document);
            // Read after Reset, so each new pin's id is appended to whatever ids the service still
            // reports as active.
            var activeServerIds = _drawingService.GetActiveServerIds().ToList();
            if (pushPins != null)
            {
                foreach (var pushPin in pushPins)
                {
                    var server = _pushPinDrawingServerFactory.Create(uiDocument, pushPin);
                    _drawingService.AddServer(server);
                    // Dictionary.Add throws on a repeated Guid, so the pins passed to one call
                    // must have distinct Guids.
                    _servers.Add(pushPin.Guid, server);
                    activeServerIds.Add(server.GetServerId());
                }
            }

            _drawingService.SetActiveServers(activeServerIds);

            // The views are refreshed so they redraw with the new active server set.
            _viewHelpers.RefreshViews(uiDocument);
        }

        public void Reset(IDocument document)
        {
            // Removes every RIA server the service reports as registered, then empties the local
            // map so it matches.
            var ids = _drawingService.GetRegisteredRiaServerIds();
            _drawingService.RemoveServers(ids);
            _servers.Clear();
        }

        public IPushPinDrawingServer GetServer(Guid id)
        {
            // Returns null when no server was created for that Guid in the latest Draw.
            _servers.TryGetValue(id, out var drawingServer);
            return drawingServer;
        }

    }
}
