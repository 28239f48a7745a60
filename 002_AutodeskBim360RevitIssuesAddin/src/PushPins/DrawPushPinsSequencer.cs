/*
 * Coalesces push-pin drawing requests. TriggerPushPinDrawing sets _isDrawing under the lock and
 * starts a loop that is not awaited. Triggers that arrive while the loop runs only set
 * _isTriggeredAgain, which the loop clears before drawing again. The loop ends, clearing
 * _isDrawing, only after a drawing finishes with no new trigger pending.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Bim360.Revit.Addin.Support.Revit;
using Autodesk.Bim360.Revit.Issues.Addin.Eventing.PushPins;
using Autodesk.Extensions;
using Microsoft.Extensions.Logging;

namespace Autodesk.Bim360.Revit.Issues.Addin.PushPins
{
    /// <summary>
    /// Draws the push pins through a <see cref="DrawPushPinsRevitEvent"/>, one drawing at a time: triggers that come
    /// while a drawing is queued or running are folded into one more drawing after it.
    /// </summary>
    public class DrawPushPinsSequencer : IDrawPushPinsSequencer
    {
        private readonly IScopedRevitEventQueue _scopedRevitEventQueue;
        private readonly ILogger _logger;
        private readonly object _lock = new object();
        private bool _isDrawing;
        /// <summary>
        /// Any number of triggers during one drawing collapse into this one flag; for example, five
        /// triggers while drawing give exactly one extra drawing.
        /// </summary>
        private bool _isTriggeredAgain;

        public DrawPushPinsSequencer(IScopedRevitEventQueue scopedRevitEventQueue, ILogger logger)
        {
            Check.IsNotNull(scopedRevitEventQueue, nameof(scopedRevitEventQueue));
            Check.IsNotNull(logger, nameof(logger));
            _scopedRevitEventQueue = scopedRevitEventQueue;
            _logger = logger;
        }

        public void TriggerPushPinDrawing()
        {
            lock (_lock)
            {
                if (_isDrawing)
                {
                    _isTriggeredAgain = true;
                    return;
                }

                _isDrawing = true;
            }

            // Started outside the lock and not awaited, so the caller returns at once. The loop
            // catches and logs its own drawing failures.
            _ = DrawUntilCurrentAsync();
        }

        private async Task DrawUntilCurrentAsync()
        {
            while (true)
            {
                try
                {
                    await _scopedRevitEventQueue.ExecuteAsync<DrawPushPinsRevitEvent>(CancellationToken.None).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "RIA: Failed to draw the push pins.");
                }

                lock (_lock)
                {
                    // Checked and cleared under the same lock TriggerPushPinDrawing uses. A
                    // trigger therefore either is seen here or finds _isDrawing false and starts a
                    // new loop, and is never lost.
                    if (!_isTriggeredAgain)
                    {
                        _isDrawing = false;
                        return;
                    }

                    _isTriggeredAgain = false;
                }
            }
        }
    }
}
