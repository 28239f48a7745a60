/*
 * Puts the data-management, coordination-app and issues clients, plus a snapshot uploader, behind
 * one IForgeClient surface, turning their responses into the shared entity types. Each public
 * method makes its own remote calls and keeps no state between calls, so they can be used in any
 * order. Most methods wrap their work in Start and End trace messages. Deleted-folder checks are
 * split into batches of 100 command requests whose responses are merged into one list. Issue
 * creation maps shared pushpin and camera types onto the generated issues API types with Mapster.
 */
using Autodesk.AccIssuesV1.Generated.Client;
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Bim360.Revit.Issues.Shared.Forge;
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using Autodesk.Extensions;
using Autodesk.Forge.Dm.Client;
using Autodesk.Forge.Dm.Client.Entities.Requests;
using Autodesk.Http.JsonApi;
using Autodesk.JsonApi.Model;
using Autodesk.Nucleus.CoordinationApp.Client.V1;
using Autodesk.Nucleus.CoordinationApp.Entities.V1;
using Mapster;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json.Linq;

namespace Autodesk.Bim360.Revit.Issues.Remote;

/// <summary>
/// Holds only the injected clients and logger as read-only fields, so one instance can serve
/// unrelated calls.
/// </summary>
public sealed class ForgeClient : IForgeClient
{
    private readonly ILogger<ForgeClient> _logger;
    private readonly IForgeDmClient _forgeDmClient;
    private readonly ICoordinationAppClientV1 _coordinationAppClient;
    private readonly IAccIssuesV1Client _issuesClient;
    private readonly IIssueSnapshotUploader _snapshotUploader;

    /// <summary>
    /// nameof gives the literal text, so trace messages read like "GetRegion Start" and "GetRegion
    /// End".
    /// </summary>
    private const string Start = nameof(Start);
    private const string End = nameof(End);

    /// <summary>
    /// All five dependencies are passed to Check.IsNotNull before being stored.
    /// </summary>
    public ForgeClient(
        ILogger<ForgeClient> logger,
        IForgeDmClient forgeDmClient,
        ICoordinationAppClientV1 coordinationAppClient,
        IAccIssuesV1Client issuesClient,
        IIssueSnapshotUploader snapshotUploader
    ) {
        Check.IsNotNull(logger, nameof(logger));
        Check.IsNotNull(forgeDmClient, nameof(forgeDmClient));
        Check.IsNotNull(coordinationAppClient, nameof(coordinationAppClient));
        Check.IsNotNull(issuesClient, nameof(issuesClient));
        Check.IsNotNull(snapshotUploader, nameof(snapshotUploader));

        _logger = logger;
        _forgeDmClient = forgeDmClient;
        _coordinationAppClient = coordinationAppClient;
        _issuesClient = issuesClient;
        _snapshotUploader = snapshotUploader;
    }

    /// <summary>
    /// Empty project or issue GUIDs and a null snapshot are rejected before anything is sent; the
    /// uploader's URN is returned unchanged.
    /// </summary>
    public async Task<string> UploadIssueSnapshot(Guid projectId, Guid issueId, byte[] snapshot, CancellationToken cancellationToken) {
        Check.IsNotEqual(projectId, Guid.Empty, nameof(projectId));
        Check.IsNotEqual(issueId, Guid.Empty, nameof(issueId));
        Check.IsNotNull(snapshot, nameof(snapshot));

        string snapshotUrn = await _snapshotUploader.UploadIssueSnapshot(projectId, issueId, snapshot, cancellationToken).ConfigureAwait(false);

        return snapshotUrn;
    }

    public async Task<Region> GetRegion(string hubId, CancellationToken cancellationToken) {
        _logger.LogTrace(LogId.Start, $"{nameof(GetRegion)} {Start}");
        var hub = await _forgeDmClient.GetHub(new Autodesk.Forge.Dm.Client.Entities.Responses.GetHubRequest { HubId = hubId }, cancellationToken).ConfigureAwait(false);
        _logger.LogTrace(LogId.Start, $"{nameof(GetRegion)} {End}");
        // ignoreCase is true, so "emea" and "EMEA" map to the same member; a region string that
        // matches no Region member makes Enum.Parse throw.
        return Enum.Parse<Region>(hub.Hub.Region, true);
    }

    public async Task<Acc2DIssuesPositionsResponse> GetAcc2DIssuesPositions(Guid projectId, IReadOnlyCollection<Acc2DIssueItem> requestedIssues, CancellationToken cancellationToken) {
        _logger.LogTrace(LogId.Start, $"{nameof(GetAcc2DIssuesPositions)} {Start}");

        // Only IssueId and LineageUrn are carried into the coordination-app request type.
        Autodesk.Nucleus.CoordinationApp.Entities.V1.Acc2dIssueItem[] acc2IssuesInput = requestedIssues.Select(ri => new Autodesk.Nucleus.CoordinationApp.Entities.V1.Acc2dIssueItem() {
            IssueId = ri.IssueId,
            LineageUrn = ri.LineageUrn
        }).ToArray();
        _logger.LogTrace(LogId.IssueGet, $"Getting 2D positions for the following issues: {(string.Join(", ", acc2IssuesInput.Select(i => i.IssueId)))}");
        // All requested issues go out in one request, with no batching.
        var response = await _coordinationAppClient.GetIssuesTransforms(projectId, new Acc2dIssuesRequest(acc2IssuesInput), cancellationToken).ConfigureAwait(false);

        // Per-issue failures come back in Errors beside the successful Results, so one bad issue
        // does not fail the call; callers must check both lists.
        var result = new Acc2DIssuesPositionsResponse() {
            Results = response.Metadata.Issues.Transforms.Select(r => new Acc2DIssuePosition() {
                IssueId = r.IssueId,
                PlacementTransform = r.PlacementTransform.ToArray()
            }).ToList(),
            Errors = response.Metadata.Issues.Errors.Select(e => new Acc2DIssuePositionError() {
                IssueId = e.IssueId,
                Title = e.Title,
                Type = e.Type,
                Detail = e.Detail
            }).ToList()
        };
        _logger.LogTrace(LogId.Start, $"{nameof(GetAcc2DIssuesPositions)} {End}");
        return result;
    }

    public async Task<TwoDimensionalViewableTransforms> GetTwoDimensionalViewableTransforms(Guid projectId, string versionUrn, string viewableId, CancellationToken cancellationToken) {
        _logger.LogTrace(LogId.Start, $"{nameof(GetTwoDimensionalViewableTransforms)} {Start}");
        TwoDimensionalViewableResponse response = await _coordinationAppClient.GetTwoDimensionalViewablesTransforms(projectId, versionUrn, cancellationToken).ConfigureAwait(false);
        // Missing metadata or a missing viewable list throws, while a present list with no entry
        // for viewableId gives null; the match uses exact, case-sensitive string equality.
        TwoDimensionalViewable match = response.Metadata?.Viewables != null ?
            response.Metadata.Viewables.FirstOrDefault(viewable => viewable.ViewableId == viewableId) :
            throw new Exception("Version does not have 2d data");
        // A view that is not published has no match: null lets the add-in fall back to approximate positions.
        var transforms = match == null ? null : new TwoDimensionalViewableTransforms {
            UnitToLmvPageTransform = match.CurveTransform.ToArray(),
            LmvPageToLocalTransform = match.InverseCurveTransform.ToArray()
        };
        _logger.LogTrace(LogId.Start, $"{nameof(GetTwoDimensionalViewableTransforms)} {End}");
        return transforms;
    }

    /// <summary>
    /// The result holds the folder URNs that the service lists under each response resource's
    /// extension data, not the input list with those removed; input URNs the service does not name
    /// are left out.
    /// </summary>
    public async Task<IReadOnlyCollection<string>> FilterDeletedFolders(string projectId, IReadOnlyCollection<string> folderUrns, CancellationToken cancellationToken) {
        _logger.LogTrace(LogId.Start, $"{nameof(FilterDeletedFolders)} {Start}");
        var possiblyDeletedFolders = new List<string>();
        // Chunking by 100 turns, for example, 250 URNs into batches of 100, 100 and 50, one
        // command request each.
        const int batchSize = 100;
        // Select is lazy, so each batch's command task is created only when ChainSequentiallyAsync
        // enumerates it.
        var responses = await Enumerable.Chunk(folderUrns, batchSize)
            .Select(batch => FilterDeletedFoldersBatch(batch))
            .ChainSequentiallyAsync(cancellationToken).ConfigureAwait(false);

        foreach (var response in responses) {
            foreach (var res in response.Document.Resources) {
                // Resources with no extension attribute or no data key add nothing; the casts
                // expect extension to be a JSON object and data to be an array, and another shape
                // throws InvalidCastException.
                if (res.Attributes.TryGetValue("extension", out JToken? value)) {
                    JObject metadata = (JObject)value;
                    if (metadata.ContainsKey("data")) {
                        var deletedFolderUrns = ((JArray)metadata["data"]!).Values<string>();
                        // URNs from all batches are appended in response order, and duplicates are
                        // kept.
                        possiblyDeletedFolders.AddRange(deletedFolderUrns.ToArray()!);
                    }
                }

            }
        }
        _logger.LogTrace(LogId.Start, $"{nameof(FilterDeletedFolders)} {End}");

        return possiblyDeletedFolders;

        // Builds one CheckDeletedFolder command resource whose "resources" relationship lists each
        // URN in the batch as a "folders" identifier; the document holds a single resource while
        // the relationship is a collection.
        Task<JsonApiResponse> FilterDeletedFoldersBatch(IList<string> batch) {
            return _forgeDmClient.ExecuteCommand(
                new CommandRequest() {
                    Project = projectId,
                    Document = new ApiDocument() {
                        Resources = new[] {
                            new ApiResource() {
                                Type = "commands",
                                Attributes = new JObject
                                {
                                    ["extension"] = new JObject
                                    {
                                        ["type"] = "commands:autodesk.core:CheckDeletedFolder",
                                        ["version"] = "1.0.0"
                                    }
                                },
                                Relationships = new Dictionary<string, ApiRelationship>
                                {
                                    {
                                        "resources", new ApiRelationship
                                        {
                                            Data = batch.Select(folderUrn => new ApiResourceIdentifier(folderUrn, "folders")).ToArray(),
                                            IsCollection = true
                                        }
                                    }
                                }
                            }
                        },
                        IsCollection = false
                    }
                }, cancellationToken);


        }


    }

    /// <summary>
    /// hubId is never sent to the service and is only copied into AccountId on the result.
    /// </summary>
    public async Task<ModelVersion> GetItem(string hubId, string projectId, string itemId, CancellationToken cancellationToken) {
        _logger.LogTrace(LogId.Start, $"{nameof(GetItem)} {Start}");
        var response = await _forgeDmClient.GetItem(new GetItemRequest { Project = projectId, ItemUrn = ForgeDmUrn.FromString(itemId) }, cancellationToken).ConfigureAwait(false);

        // When the item has no tip version, VersionId and VersionNumber stay null; IsDeleted
        // reflects the item's Hidden flag.
        ModelVersion modelVersion = new ModelVersion() {
            AccountId = hubId,
            ProjectId = projectId,
            ItemId = response.Item.Id,
            VersionId = response.Item.TipVersion?.Id,
            FileName = response.Item.DisplayName,
            VersionNumber = response.Item.TipVersion?.VersionNumber.ToString(),
            ParentId = response.Item.ParentFolderUrn?.ToString(),
            IsDeleted = response.Item.Hidden
        };

        _logger.LogTrace(LogId.Start, $"{nameof(GetItem)} {End}");
        return modelVersion;
    }

    public async Task<IReadOnlyDictionary<string, IReadOnlyCollection<ViewableIdentifier>>> GetViewableIdentifiers(
        Guid projectId,
        IReadOnlyCollection<string> versionUrns,
        CancellationToken cancellationToken
    ) {
        _logger.LogTrace(LogId.Start, $"{nameof(GetViewableIdentifiers)} {Start}");

        // includePhases is true, so phase viewables come back too, each marked through
        // IsRevitPhase.
        TipBubbleMetadataResponse tipMetadataResponse = await _coordinationAppClient.GetTipBubblesMetadata(projectId, versionUrns, includePhases: true, cancellationToken: cancellationToken).ConfigureAwait(false);

        // Missing metadata yields an empty dictionary, and version URNs whose viewable list is
        // null or empty get no key, so callers must not expect an entry for every requested URN.
        var result = (tipMetadataResponse.Metadata?.Viewables?.ResultSet ?? Enumerable.Empty<KeyValuePair<string, TipBubbleMetadata>>())
            .Where(x => x.Value?.Viewables != null && x.Value.Viewables.Any())
            .ToDictionary(
                x => x.Key,
                x => (IReadOnlyCollection<ViewableIdentifier>)x.Value.Viewables
                    .Select(v => new ViewableIdentifier(v.ViewableGuid, v.ViewableId, v.ViewableName, v.IsRevitPhase))
                    .ToList()
            );

        _logger.LogTrace(LogId.Start, $"{nameof(GetViewableIdentifiers)} {End}");
        return result;
    }

    /// <summary>
    /// Only projectId is guarded; pushpin, view and newIssueAttributes are used directly, and
    /// Mapster maps the first two onto the generated types by matching member names.
    /// </summary>
    public async Task<Guid> CreateIssue(Guid projectId, AccIssuePushpin pushpin, AccIssuePushpinCamera view, AccNewIssueAttributes newIssueAttributes, CancellationToken cancellationToken) {
        Check.IsNotEqual(projectId, Guid.Empty, nameof(projectId));

        Autodesk.AccIssuesV1.Generated.Client.Issue issue = await _issuesClient.PostIssueAsync(projectId.ToString(), new IssuePost() {
            AttributesPushpinAttributes = pushpin.Adapt<Autodesk.AccIssuesV1.Generated.Client.PushpinAttributes>(),
            AttributesViewerState = view.Adapt<Autodesk.AccIssuesV1.Generated.Client.ViewerState>(),
            AttributesLocationDetails = newIssueAttributes.LocationDetails,
            AttributesTitle = newIssueAttributes.Title,
            AttributesIssueTypeId = newIssueAttributes.IssueTypeId,
            AttributesDescription = newIssueAttributes.Description,
            AttributesDueDate = newIssueAttributes.DueDate.ToString()
        }, cancellationToken).ConfigureAwait(false);
        // A created issue that comes back without an Id throws instead of returning an empty GUID.
        return issue.Id ?? throw new Exception("Created issue does not have an issue id");
    }
}
