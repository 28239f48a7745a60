/*
 * Wraps a remote cloud data client behind a typed interface. Every call goes to the client through
 * the Sponsor's Instance, and the remote result is turned into a local Task that takes the
 * caller's cancellation token. Disposing the proxy disposes the Sponsor.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using Autodesk.Bim360.Revit.Issues.Shared.Remoting;

namespace Autodesk.Bim360.Revit.Issues.Addin.Remoting
{
    /// <summary>
    /// Remote object proxy for the Forge client.
    /// </summary>
    /// <remarks>
    /// Returns typed results.
    /// </remarks>
    public sealed class ForgeClientProxy : IForgeClientProxy, IDisposable
    {
        private readonly Sponsor<IRemoteForgeClient> _sponsor;

        /// <summary>
        /// A null client throws here, so later calls use the Sponsor's Instance without a check.
        /// </summary>
        public ForgeClientProxy(IRemoteForgeClient remoteForgeClient)
        {
            if (remoteForgeClient == null)
            {
                throw new ArgumentNullException(nameof(remoteForgeClient));
            }

            _sponsor = new Sponsor<IRemoteForgeClient>(remoteForgeClient);
        }

        /// <inheritdoc />>
        public Task<(string CurrentUrn, string ParentUrn)> GetFolderUrnAsync(string hubId, string projectId, string itemId, CancellationToken cancellationToken = default)
        {
            // In every method, the cancellation token goes only to ToLocalTask; the remote call
            // never receives it.
            return _sponsor
                .Instance
                .GetFolderUrnAsync(hubId, projectId, itemId)
                .ToLocalTask(cancellationToken);
        }

        /// <inheritdoc />>
        public Task<ModelVersion> GetItemAsync(string hubId, string projectId, string itemId, CancellationToken cancellationToken = default)
        {
            return _sponsor
                .Instance
                .GetItemAsync(hubId, projectId, itemId)
                .ToLocalTask(cancellationToken);
        }

        /// <inheritdoc />>
        public Task<IReadOnlyCollection<string>> FilterDeletedFolders(
            string projectId,
            IReadOnlyCollection<string> folderUrns,
            CancellationToken cancellationToken = default)
        {
            return _sponsor
                .Instance
                .FilterDeletedFolders(projectId, folderUrns)
                .ToLocalTask(cancellationToken);
        }

        /// <inheritdoc />>
        public Task<(string Urn, string _)> GetTipVersionAsync(string itemId, string projectId, CancellationToken cancellationToken = default)
        {
            // This method takes itemId before projectId, the reverse of the other methods, and
            // forwards them in that same order.
            return _sponsor
                .Instance
                .GetTipVersionAsync(itemId, projectId)
                .ToLocalTask(cancellationToken);
        }

        /// <inheritdoc />>
        public Task<IReadOnlyCollection<Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities.Version>> ListItemsAsync(IEnumerable<string> itemIds, string projectId, CancellationToken cancellationToken = default)
        {
            // RelatedModelPropsValidator matches the returned versions to its inputs by ItemUrn
            // and Name.
            return _sponsor
                .Instance
                .ListItemsAsync(itemIds, projectId)
                .ToLocalTask(cancellationToken);
        }

        /// <summary>
        /// The Sponsor is the only thing this proxy disposes.
        /// </summary>
        public void Dispose()
        {
            _sponsor.Dispose();
        }
    }
}
