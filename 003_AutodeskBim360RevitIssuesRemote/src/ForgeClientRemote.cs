/*
 * Wraps an IForgeClient resolved from a dependency-injection container and forwards each interface
 * call to it unchanged. It can be built from IForgeClientArguments, in which case a private static
 * helper registers the cross-isolation inputs (token provider, remote API options, logger server)
 * and the Forge client with the app and Revit version details, then builds a provider. It can also
 * be handed an existing provider. Either way the constructor can add logging, then resolves the
 * inner client once and keeps it for the object's lifetime. Dispose releases the provider only
 * when it is the concrete ServiceProvider type, including one supplied by the caller.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using Autodesk.Extensions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Serilog;
using Serilog.Events;
using Microsoft.Extensions.Logging.Abstractions;

namespace Autodesk.Bim360.Revit.Issues.Remote
{
    /// <summary>
    ///     Forge client responsible for creating remote configured client
    /// </summary>
    public sealed class ForgeClientRemote: IForgeClient, IDisposable
    {
        /// <summary>
        /// Kept only so Dispose can release it; all calls go through _forgeClient.
        /// </summary>
        private readonly IServiceProvider _serviceProvider;
        /// <summary>
        /// Inner client that every interface method delegates to; it is resolved once in the
        /// constructor and never replaced.
        /// </summary>
        private readonly IForgeClient _forgeClient;

        /// <summary>
        ///     Initializes an instance of the <see cref="ForgeClientRemote" /> class.
        ///     Creates default service provider that can be used to create client for consuming
        /// </summary>
        /// <param name="arguments">All the arguments required to create the client</param>
        public ForgeClientRemote(IForgeClientArguments arguments)
            : this(CreateServiceProvider(arguments))
        {
        }

        /// <summary>
        ///     Initializes an instance of the <see cref="ForgeClientRemote" /> class.
        /// </summary>
        /// <param name="serviceProvider">Service provider, used to provide dependencies for client used to consume</param>
        /// <param name="includeLogging">Whether or not the service provider should include the default logging</param>
        /// <exception cref="System.ArgumentNullException" />
        public ForgeClientRemote(IServiceProvider serviceProvider, bool includeLogging = true)
        {
            // Fails with ArgumentNullException before anything touches the provider.
            Check.IsNotNull(serviceProvider, nameof(serviceProvider));

            _serviceProvider = serviceProvider;
            // Runs before the client is resolved, so whatever it sets up already exists when
            // IForgeClient and its dependencies are constructed.
            if (includeLogging)
                _serviceProvider.AddLogging();
            // Throws InvalidOperationException if IForgeClient is not registered, so a provider
            // that is missing the client fails here instead of on the first call.
            _forgeClient = _serviceProvider.GetRequiredService<IForgeClient>();
        }

        /// <summary>
        /// Static because it runs in the constructor chain before the instance exists; the provider
        /// it returns is owned by this object and disposed with it.
        /// </summary>
        private static IServiceProvider CreateServiceProvider(IForgeClientArguments arguments)
        {
            Check.IsNotNull(arguments, nameof(arguments));

            var serviceCollection = new ServiceCollection();
            // The argument values pass through as they are; the two registrations are chained on
            // the same collection so the client can depend on the cross-isolation inputs.
            serviceCollection.AddCrossIsolationInputs(arguments.TokenProvider, arguments.RemoteApiOptions, arguments.LoggerServer)
                             .AddForgeClient(arguments.AppName, arguments.AppFileVersion, arguments.AppInformationVersion, arguments.RevitVersion);
            return serviceCollection.BuildServiceProvider();
        }

        /// <summary>
        ///     Release the resources used by this class instance
        /// </summary>
        public void Dispose() => (_serviceProvider as ServiceProvider)?.Dispose();

        /// <inheritdoc cref="IForgeClient.GetItem" />
        public async Task<ModelVersion> GetItem(string hubId, string projectId, string itemId,
            CancellationToken cancellationToken)
        {
            // ConfigureAwait(false) keeps the continuation off the caller's synchronization
            // context; exceptions and cancellation from the inner client propagate unchanged.
            var item = await _forgeClient.GetItem(hubId, projectId, itemId, cancellationToken).ConfigureAwait(false);
            return item;
        }

        /// <inheritdoc cref="IForgeClient.FilterDeletedFolders" />
        public async Task<IReadOnlyCollection<string>> FilterDeletedFolders(string projectId, IReadOnlyCollection<string> folderUrns,
            CancellationToken cancellationToken)
        {
            // Passes the URN collection straight through; the inner client decides which entries
            // come back.
            var unDeleted = await _forgeClient.FilterDeletedFolders(projectId, folderUrns, cancellationToken)
                                              .ConfigureAwait(false);
            return unDeleted;
        }

        /// <inheritdoc cref="IForgeClient.GetAcc2DIssuesPositions" />
        public async Task<Acc2DIssuesPositionsResponse> GetAcc2DIssuesPositions(Guid projectId,
            IReadOnlyCollection<Acc2DIssueItem> requestedIssues, CancellationToken cancellationToken)
        {
            // Same pass-through pattern: the inner client's response object is returned as is.
            var issues = await _forgeClient.GetAcc2DIssuesPositions(projectId, requestedIssues, cancellationToken).ConfigureAwait(false);
            return issues;
        }

        /// <inheritdoc cref="IForgeClient.GetTwoDimensionalViewableTransforms" />
        public async Task<TwoDimensionalViewableTransforms> GetTwoDimensionalViewableTransforms(Guid projectId,
            string versionUrn, string viewableId, CancellationToken cancellationToken)
        {
            var transforms = await _forgeClient.GetTwoDimensionalViewableTransforms(projectId, versionUrn, viewableId, cancellationToken)
                                               .ConfigureAwait(false);
            return transforms;
        }

        /// <inheritdoc cref="IForgeClient.CreateIssue" />
        public async Task<Guid> CreateIssue(Guid projectId, AccIssuePushpin pushpin, AccIssuePushpinCamera view,
            AccNewIssueAttributes newIssueAttributes, CancellationToken cancellationToken)
        {
            // The returned Guid is the new issue's identifier, which a caller needs before
            // UploadIssueSnapshot can attach anything to that issue.
            var issue = await _forgeClient.CreateIssue(projectId, pushpin, view, newIssueAttributes, cancellationToken)
                                          .ConfigureAwait(false);
            return issue;
        }

        /// <inheritdoc cref="IForgeClient.GetViewableIdentifiers" />
        public async Task<IReadOnlyDictionary<string, IReadOnlyCollection<ViewableIdentifier>>> GetViewableIdentifiers(Guid projectId,
            IReadOnlyCollection<string> versionUrns, CancellationToken cancellationToken)
        {
            var identifiers = await _forgeClient.GetViewableIdentifiers(projectId, versionUrns, cancellationToken)
                                                .ConfigureAwait(false);
            return identifiers;
        }

        /// <inheritdoc cref="IForgeClient.GetRegion" />
        public async Task<Region> GetRegion(string hubId, CancellationToken cancellationToken)
        {
            var region = await _forgeClient.GetRegion(hubId, cancellationToken).ConfigureAwait(false);
            return region;
        }

        /// <inheritdoc cref="IForgeClient.UploadIssueSnapshot" />
        public async Task<string> UploadIssueSnapshot(Guid projectId, Guid issueId, byte[] snapshot, CancellationToken cancellationToken) 
        {
            // Returns the storage location string produced by the inner client, unchanged.
            var storageLocation = await _forgeClient.UploadIssueSnapshot(projectId, issueId, snapshot, cancellationToken)
                                                    .ConfigureAwait(false);
            return storageLocation;
        }
    }
}
