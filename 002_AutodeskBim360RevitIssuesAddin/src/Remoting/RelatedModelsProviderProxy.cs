/*
 * Fetches related models from a remote provider. The provider is wrapped in a Sponsor that is kept
 * for the proxy's lifetime, and each call goes through the sponsor's instance. The remote result
 * is turned into a local task that observes the cancellation token, and Dispose releases the
 * sponsor.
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
    public sealed class RelatedModelsProviderProxy : IRelatedModelsProviderProxy, IDisposable
    {
        private readonly Sponsor<IRemoteRelatedModelsProvider> _sponsor;

        public RelatedModelsProviderProxy(
            IRemoteRelatedModelsProvider remoteRelatedModelsProvider)
        {
            _sponsor = new Sponsor<IRemoteRelatedModelsProvider>(remoteRelatedModelsProvider);
        }

        public Task<IReadOnlyCollection<RelatedModel>> GetRelatedModels(
            string hubId,
            string projectId,
            string filename,
            CancellationToken cancellationToken = default)
        {
            return _sponsor.Instance
                .GetRelatedModels(hubId, projectId, filename)
                .ToLocalTask(cancellationToken);
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public void Dispose()
        {
            _sponsor.Dispose();
        }
    }
}
