/*
 * Caches 2D positions of issues, fetched through the remote client and keyed by issue id.
 * EnsureAllPositionsAreRequested marks each requested id as in progress and sends the ids in
 * concurrent batches. It then stores errors first and successes second. TryGetCachedPosition
 * reports a position only for entries in the success state. Entries are never removed, and ids
 * already cached are sent again on each call.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.PushPins
{
    using Autodesk.Bim360.Revit.Issues.Shared;
    using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
    using Microsoft.Extensions.Logging;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Provides methods to retrieve the data that contains the position of the instances of <see cref="VisiblePushPin"/>
    /// for plans and drafting views.
    /// </summary>
    public class PushPin2DAccPositionProvider : IPushPin2DAccPositionProvider
    {
        private const string ANNOTATION_NOT_FOUND_ERROR = "Annotation Not Found";

        /// <summary>
        /// A proxy to execute requests to the Accelerated Concurrent Collaboration.
        /// </summary>
        private readonly IForgeClient _forgeClientProxy;
        /// <summary>
        /// Both methods share this map; being concurrent, it can be read while a request call
        /// writes to it. An id that the response returns neither as a result nor as an error stays
        /// InProgress.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, Position2DResult> _positionResults = new ConcurrentDictionary<Guid, Position2DResult>();
        private readonly ILogger _logger;

        public PushPin2DAccPositionProvider(
            IForgeClient forgeClientProxy,
            ILogger logger)
        {
            _forgeClientProxy = forgeClientProxy;
            _logger = logger;
        }

        public bool TryGetCachedPosition(
            Guid issueId,
            out Acc2DIssuePosition position)
        {
            // In-progress and error entries both give false with a null position.
            if (_positionResults.TryGetValue(issueId, out var positionResult) && positionResult.Status == PositionRetrievalStatus.Success)
            {
                position = positionResult.Position;
                return true;
            }
            position = null;
            return false;
        }

        public async Task EnsureAllPositionsAreRequested(
            Guid projectId,
            IReadOnlyCollection<Acc2DIssueItem> requiredIssues,
            CancellationToken cancellationToken = default)
        {
            foreach (var issue in requiredIssues)
            {
                // TryAdd leaves existing entries alone, so an earlier success or error keeps its
                // status while the id is requested again.
                _positionResults.TryAdd(issue.IssueId, new Position2DResult()
                {
                    Status = PositionRetrievalStatus.InProgress
                });
            }

            // For example, 250 issues become batches of 100, 100 and 50, all started before the
            // await. If any batch throws, WhenAll rethrows and nothing from this call is stored,
            // so new entries stay InProgress.
            var batches = requiredIssues.Chunk(100).Select(issues =>
                _forgeClientProxy.GetAcc2DIssuesPositions(projectId, issues.ToList(), cancellationToken));

            var response = await Task.WhenAll(batches).ConfigureAwait(false);

            var positions = response.SelectMany(r => r.Results);
            var positionErrors = response.SelectMany(r => r.Errors);

            foreach (var positionError in positionErrors)
            {
                _logger.LogInformation($"Received error response ID={positionError.IssueId}: {positionError.Detail}.");
                var positionResult = new Position2DResult()
                {
                    Status = PositionRetrievalStatus.Error,
                    Error = positionError
                };
                // An error replaces any entry, even an earlier success; a success in this same
                // response can still replace it below.
                _positionResults.AddOrUpdate(positionError.IssueId, positionResult, (key, existingVal) => positionResult);
            }

            foreach (var position in positions)
            {
                var positionResult = new Position2DResult()
                {
                    Status = PositionRetrievalStatus.Success,
                    Position = position
                };
                // An existing success is kept, so the first successful position recorded for an id
                // wins over later ones.
                _positionResults.AddOrUpdate(position.IssueId, positionResult, (key, existingVal) =>
                {
                    if (existingVal.Status != PositionRetrievalStatus.Success)
                        return positionResult;

                    return existingVal;
                });
            }
        }

        private enum PositionRetrievalStatus
        {
            InProgress,
            Success,
            Error
        }

        private sealed class Position2DResult
        {
            public PositionRetrievalStatus Status { get; set; }
            public Acc2DIssuePosition Position { get; set; }
            public Acc2DIssuePositionError Error { get; set; }
        }
    }
}
