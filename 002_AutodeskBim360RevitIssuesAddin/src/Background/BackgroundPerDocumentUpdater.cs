using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using Autodesk.Bim360.Revit.Issues.Addin.Caching;
using Autodesk.Extensions;
using JetBrains.Annotations;
using Microsoft.Extensions.DependencyInjection;
namespace Autodesk.Bim360.Revit.Issues.Addin.Background
{
    /// <summary>
    /// Helper class to initiate background tasks per document.
    /// </summary>
    [UsedImplicitly]
    public class BackgroundPerDocumentUpdater : IBackgroundPerDocumentUpdater
    {
        readonly IBackgroundQueue _queue;
        /// <summary>
        /// Create the per-document updater.
        /// </summary>
        /// <param name="queue">The background task queue.</param>
        public BackgroundPerDocumentUpdater(IBackgroundQueue queue)
        {
            Check.IsNotNull(queue, nameof(queue));
            _queue = queue;
        }
        /// <summary>
        /// Fetch the document urns and any other needed document data in the background.
        /// </summary>
        /// <param name="accountId">The account identifier.</param>
        /// <param name="projectId">The project identifier.</param>
        /// <param name="documentUrns">The document urns.</param>
        public void StartBackgroundUpdate(Guid accountId, Guid projectId, IReadOnlyCollection<(string nameAndExtension, string urn)> documentUrns)
        {
            _queue.AddScoped((lsp, lct) =>
            {
                var viewableIdentifiersCache = lsp.GetRequiredService<IViewableIdentifiersCache>();
                var backgroundTasks = documentUrns.Select(x => viewableIdentifiersCache.GetViewableIdentifiers(projectId, x.urn, lct));
                return Task.WhenAll(backgroundTasks);
            });
        }
    }
}
