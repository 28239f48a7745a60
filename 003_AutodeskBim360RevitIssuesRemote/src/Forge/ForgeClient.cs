/*
 * Wraps an injected document-management client behind IForgeClient. Each call builds a request
 * object, awaits it without resuming on the captured context, and maps the response to shared
 * entities or a plain folder string. Both methods follow the same pattern: trace on start, turn
 * JsonApiException into ForgeApiException with the HTTP status and message, and trace on end in a
 * finally block so that entry is written on success and failure alike. Because the class derives
 * from MarshalByRefObject, callers in another application domain reach it by reference rather than
 * by copy.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Bim360.Revit.Issues.Shared.Exceptions;
using Autodesk.Extensions;
using Autodesk.Forge.Dm.Client;
using Autodesk.Forge.Dm.Client.Entities.Requests;
using Autodesk.Http.JsonApi;
using Microsoft.Extensions.Logging;

namespace Autodesk.Bim360.Revit.Issues.Remote.Forge
{
    [ExcludeFromCodeCoverage]
    public class ForgeClient : MarshalByRefObject, IForgeClient
    {
        private readonly IForgeDmClient _forgeDmClient;
        private readonly ILogger _logger;

        public ForgeClient(IForgeDmClient forgeDmClient, ILogger logger)
        {
            _forgeDmClient = forgeDmClient;
            _logger = logger;
        }

        public async Task<IReadOnlyCollection<Shared.Forge.Entities.Version>> ListItemsAsync(IEnumerable<string> itemIds, string projectId, CancellationToken cancellationToken = default)
        {
            if (itemIds == null) throw new ArgumentNullException(nameof(itemIds));
            if (projectId == null) throw new ArgumentNullException(nameof(projectId));
            try
            {
                // The incoming sequence is enumerated once here into a read-only list, so a lazy
                // or one-shot enumerable is consumed before the request is built.
                var itemIdsCollection = itemIds.ToList().AsReadOnly();
                _logger.LogTrace("RIA: ForgeClient.ListItemsAsync: Start");
                var response = await _forgeDmClient.ListItems(new ListItemsRequest { ItemIds = itemIdsCollection, Project = projectId }, cancellationToken).ConfigureAwait(false);
                return response.Items.ToShared();
            }
            catch (JsonApiException exception)
            {
                _logger.LogError($"RIA: ForgeClient.ListItemsAsync: Exception: {exception?.Response?.StatusCode} {exception.Message}");
                // Only JsonApiException is translated. Cancellation and any other exception
                // propagate unchanged, but still pass through the finally block.
                throw new ForgeApiException(exception.Response.StatusCode, exception.Message);
            }
            finally
            {
                _logger.LogTrace("RIA: ForgeClient.ListItemsAsync: End");
            }
        }

        /// <summary>
        /// Unlike ListItemsAsync, this method does not check its arguments. itemId is parsed as a
        /// URN before the request is sent.
        /// </summary>
        public async Task<string> GetFolderUrnAsync(string projectId, string itemId, CancellationToken cancellationToken = default)
        {
            try
            {
                _logger.LogTrace("RIA: ForgeClient.GetFolderUrnAsync: Start");
                var response = await _forgeDmClient.GetItemParentFolder(new GetItemParentFolderRequest { Project = projectId, ItemUrn = Urn.FromString(itemId) }, cancellationToken).ConfigureAwait(false);
                // Returns null when the response, its folder or the folder URN is missing, rather
                // than throwing.
                return response?.Folder?.Urn?.ToString();
            }
            catch (JsonApiException exception)
            {
                _logger.LogError($"RIA: ForgeClient.GetFolderUrnAsync: Exception: {exception?.Response?.StatusCode} {exception.Message}");
                throw new ForgeApiException(exception.Response.StatusCode, exception.Message);
            }
            finally
            {
                _logger.LogTrace("RIA: ForgeClient.GetFolderUrnAsync: End");
            }
        }
    }
}
