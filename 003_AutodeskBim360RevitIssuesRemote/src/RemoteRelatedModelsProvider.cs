/*
 * Looks up models in a project whose display name matches a filename, for a caller reached through
 * remoting. GetRelatedModels hands a delegate to a RemoteTask, which supplies the cancellation
 * token to GetRelatedModelsInner. That method fetches the project's top folders, and SearchFolders
 * runs a display-name search in each eligible folder. AugmentResults then makes further calls per
 * hit to fill in parent and path data and to drop hidden items, and account and project ids are
 * stamped on what remains. Data-management API errors that carry a response are rethrown as
 * ForgeApiException.
 */
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using Autodesk.Bim360.Revit.Issues.Shared.Remoting;
using Autodesk.Forge.Dm.Client;
using Autodesk.Forge.Dm.Client.Entities.Requests;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Bim360.Revit.Issues.Remote
{
    // RemotingServices.Marshal will require that we retain a lifetime lease in perpetuity
    // unless we extend the MarshalByRefObject class
    public class RemoteRelatedModelsProvider : System.MarshalByRefObject, IRemoteRelatedModelsProvider
    {
        /// <summary>
        /// Each request in this class goes through this client, and each call is awaited before the
        /// next starts, so requests run one at a time.
        /// </summary>
        private readonly IForgeDmClient _forgeDmClient;
        private readonly ILogger _logger;

        public RemoteRelatedModelsProvider(IForgeDmClient forgeDmClient, ILogger logger)
        {
            _forgeDmClient = forgeDmClient;
            _logger = logger;
        }

        /// <summary>
        /// Only the top-level folders in the response are searched, not their subfolders. Hits from
        /// every folder are concatenated without removing duplicates, and the result is an empty
        /// list when no folder qualifies.
        /// </summary>
        private async Task<IEnumerable<RelatedModel>> SearchFolders(Autodesk.Forge.Dm.Client.Entities.Responses.GetFoldersResponse getFoldersResponse, string projectId, string filename, CancellationToken cancellationToken)
        {
            var results = new List<RelatedModel>();
            foreach (var folder in getFoldersResponse.Folders)
            {
                if (folder is Autodesk.Forge.Dm.Client.Entities.Bim360.Bim360Folder && ((Autodesk.Forge.Dm.Client.Entities.Bim360.Bim360Folder)folder).Actions.Contains("SPLIT"))
                {
                    // We can't always see the models in project files, e.g. models from another hub
                    continue;
                }
                if (!folder.Hidden)
                {
                    // The filename is sent as the displayName filter on a search scoped to this
                    // one folder.
                    var searchRequest = new SearchRequest
                    {
                        FolderUrn = ForgeDmUrn.FromString(folder.Id),
                        Project = projectId,
                        SearchStrings = new Dictionary<string, string> { { "filter[displayName]", filename } }
                    };
                    var searchResults = await _forgeDmClient.SearchFolder(searchRequest, cancellationToken).ConfigureAwait(false);
                    // ItemId comes from the first entry of the "item" relationship and is null
                    // when Relationships is null. The display text uses the invariant culture, so
                    // month names are English: day and hour are unpadded, with the full month
                    // name, a four-digit year and a 24-hour clock.
                    results.AddRange(
                        searchResults.Document.Resources.Select(x => new RelatedModel
                        {
                            VersionId = x.Id,
                            ItemId = x.Relationships?["item"].Data.First().Id,
                            Type = x.Type,
                            LastModifiedTime = x.Attributes.Value<System.DateTime>("lastModifiedTime"),
                            FileName = x.Attributes.Value<string>("displayName"),
                            VersionNumber = x.Attributes.Value<string>("versionNumber"),
                            LastModifiedTimeDisplayText = x.Attributes.Value<System.DateTime>("lastModifiedTime").ToString("d MMMM yyyy, H:mm", CultureInfo.InvariantCulture)
                        }));
                }
            }
            return results;
        }


        /// <summary>
        /// Mutates the incoming RelatedModel objects in place and returns only those that are
        /// visible. Each result costs one or two more API calls, made in sequence.
        /// </summary>
        private async Task<IEnumerable<RelatedModel>> AugmentResults(
        IEnumerable<RelatedModel> results, string projectId,
        CancellationToken cancellationToken)
        {
            var filteredResults = new List<RelatedModel>();
            foreach (var result in results)
            {
                var getParentFolderRequest = new GetItemParentFolderRequest
                {
                    ItemUrn = ForgeDmUrn.FromString(result.ItemId),
                    Project = projectId,
                };
                var getParentFolderResponse = await _forgeDmClient.GetItemParentFolder(getParentFolderRequest, cancellationToken).ConfigureAwait(false);
                // ParentId is set before the visibility check, so it is also written on results
                // that are dropped afterwards.
                result.ParentId = getParentFolderResponse.Folder.Id;
                if (!getParentFolderResponse.Folder.Hidden)
                {
                    var getItemRequest = new GetItemRequest
                    {
                        ItemUrn = ForgeDmUrn.FromString(result.ItemId),
                        Project = projectId,
                        IncludePathInProject = true
                    };
                    var getItemResponse = await _forgeDmClient.GetItem(getItemRequest, cancellationToken).ConfigureAwait(false);
                    if (!getItemResponse.Item.Hidden)
                    {
                        result.FolderPath = getItemResponse.Item.PathInProject;
                        // An existing FilePath is kept. Otherwise it is built by joining
                        // PathInProject and FileName with a slash.
                        if (result.FilePath == null)
                        {
                            result.FilePath = $"{result.FolderPath}/{result.FileName}";
                        }
                        filteredResults.Add(result);
                    }
                }
            }
            return filteredResults;
        }

        /// <summary>
        /// Runs the folder search and augmentation in order, because augmentation needs the item
        /// ids that the search returns.
        /// </summary>
        private async Task<IReadOnlyCollection<RelatedModel>> GetRelatedModelsInner(string hubId, string projectId, string filename, CancellationToken cancellationToken)
        {
            try
            {
                var getHubProjectTopFoldersRequest = new GetHubProjectTopFoldersRequest
                {
                    HubId = hubId,
                    ProjectId = projectId
                };
                var getFoldersResponse = await _forgeDmClient.GetHubProjectTopFolders(getHubProjectTopFoldersRequest, cancellationToken).ConfigureAwait(false);
                var searchFoldersResults = await SearchFolders(getFoldersResponse, projectId, filename, cancellationToken).ConfigureAwait(false);

                var augmented = await AugmentResults(searchFoldersResults, projectId, cancellationToken).ConfigureAwait(false);
                // The lambda sets fields on the same objects it returns. ToList runs it once,
                // straight away, before the collection is wrapped read-only.
                var results = augmented.Select(a =>
                {
                    a.AccountId = hubId;
                    a.ProjectId = projectId;
                    return a;
                }).ToList().AsReadOnly();

                return results;
            }
            catch (Autodesk.Http.JsonApi.JsonApiException ex)
            {
                _logger.LogError($"RIA: ForgeClient.ListItemsAsync: Exception: {ex.Response?.StatusCode} {ex.Message}");
                // With no response there is no status code to convert, so the original exception
                // propagates unchanged.
                if (ex.Response == null)
                {
                    throw;
                }
                throw new Shared.Exceptions.ForgeApiException(ex.Response.StatusCode, ex.Message);
            }
            finally
            {
                // Logged whether the lookup succeeds or throws.
                _logger.LogTrace($"RIA: ForgeClient.ListItemsAsync: End");
            }
        }


        /// <summary>
        /// Returns without doing any work itself. The search runs when the RemoteTask invokes the
        /// delegate with its cancellation token.
        /// </summary>
        public RemoteTask<IReadOnlyCollection<RelatedModel>> GetRelatedModels(string hubId, string projectId, string filename)
        {
            return new RemoteTask<IReadOnlyCollection<RelatedModel>>(cancellationToken => GetRelatedModelsInner(hubId, projectId, filename, cancellationToken));
        }
    }
}
