using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Metadata;
using System.Threading.Tasks;
using Autodesk.Bim360.DesktopConnector.Issues;
using Autodesk.Bim360.Revit.Issues.Addin.Extensions;
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using Autodesk.Extensions;
using Microsoft.Extensions.Logging;

namespace Autodesk.Bim360.Revit.Issues.Addin.PushPins
{
    /// <summary>
    /// Responsible for setting the push pins for an entire current issue model, i.e overwriting the complete
    /// set of existing push pins in Revit.
    /// </summary>
    public class SetAllPushPinsCoordinator : ISetAllPushPinsCoordinator
    {
        private readonly IPushPin2DAccPositionProvider? _pushPin2DAccPositionProvider;

        private readonly IApplicationState _applicationState;
        private readonly ILogger _logger;
        private readonly IPushPinConverter _pushPinConverter;
        private readonly IPushPinCoordinator _pushPinCoordinator;
        private readonly IDrawPushPinsSequencer _drawPushPinsSequencer;

        public SetAllPushPinsCoordinator(
            IApplicationState applicationState,
            IPushPin2DAccPositionProvider? pushPin2DAccPositionProvider,
            ILogger logger,
            IPushPinConverter pushPinConverter,
            IPushPinCoordinator pushPinCoordinator,
            IDrawPushPinsSequencer drawPushPinsSequencer)
        {
            _applicationState = applicationState;
            _pushPin2DAccPositionProvider = pushPin2DAccPositionProvider;
            _logger = logger;
            _pushPinConverter = pushPinConverter;
            _pushPinCoordinator = pushPinCoordinator;
            _drawPushPinsSequencer = drawPushPinsSequencer;
        }

        /// <summary>
        /// Sets the push pins for an entire issue model, including any existing push pins
        /// </summary>
        /// <param name="fullPushPinDataArray">Contains the complete set of push pins to set, including legacy push pins from previous versions</param>
        /// <param name="partialPushPinDataArray">Contains the small PushPinData version with less information</param>
        /// <returns></returns>
        public async Task SetAllPushPinsAsync(string[] fullPushPinDataArray, string[] partialPushPinDataArray)
        {
            // Workaround for now - connecting in PushPinData is currently not being used when pushing new push pins, and the 2D
            // positions from AccWeb are actually not needed at all when just drawing push pins. So as a workaround, we're
            // temporarily sending PushPinData without more expensive connections, and we're only looking up 2D positions
            // for the applied issues, which aren't very many. Good to apply issues have a 2D position already.
            // Now go and fetch what we need, so we have complete push pins
            var completePushPinDataArray = fullPushPinDataArray.Select(p => p.ParseJson<PushPinData>()).ToArray();

            var activeModel = _applicationState.ActiveModel;
#pragma warning disable CS0612 // Type or member is obsolete
            var appliedIssues = completePushPinDataArray.Where(p => !(p.RawIssue?.ViewableData?.Is3D ?? false) &&
                                                                    System.Guid.TryParse(p.Identifier, out var issueId) && issueId != System.Guid.Empty &&
                                                                    !string.IsNullOrWhiteSpace(p.RawIssue?.ModelUrn))
                                                        .Select(p => new Acc2DIssueItem { IssueId = System.Guid.Parse(p.Identifier), LineageUrn = p.RawIssue!.ModelUrn })
                                                        .ToList();
#pragma warning restore CS0612 // Type or member is obsolete

            if (appliedIssues.Count == 0)
            {
                var partialPushPins = partialPushPinDataArray.Select(this.PushPinFromJson).ToList();
                UpdateDrawablePushPins(partialPushPins);
            }
            else
            {
                var projectId = this.GetCurrentProjectId(activeModel);

                if (projectId != Guid.Empty)
                {
                    if (_pushPin2DAccPositionProvider is {})
                    {
                        // Now go and fetch what we need, so we have complete push pins
                        // the 2D calculators read the positions from the provider's cache
                        await _pushPin2DAccPositionProvider.EnsureAllPositionsAreRequested(projectId, appliedIssues).ConfigureAwait(false);
                    }

                    var pushPins = completePushPinDataArray.Select(p => (IPushPin)new PushPin(p)).ToList();

                    _logger.LogDebug("Issues with 2D positions count: {AppliedIssuesCount}", appliedIssues.Count);
                    UpdateDrawablePushPins(pushPins);
                }
            }
        }

        private void UpdateDrawablePushPins(IList<IPushPin> pushPins)
        {
            _pushPinCoordinator.SetAllPushPins(pushPins);
            _drawPushPinsSequencer.TriggerPushPinDrawing();
        }

        private Guid GetCurrentProjectId(IssueModelProps activeModel)
        {
            var accProjectIdTriplet = activeModel.PermanentId.ToTriplet();
            return new Guid(accProjectIdTriplet.ProjectId);
        }

        private IPushPin? PushPinFromJson(string x) => _pushPinConverter.PushPinFromJson(x);
    }
}
