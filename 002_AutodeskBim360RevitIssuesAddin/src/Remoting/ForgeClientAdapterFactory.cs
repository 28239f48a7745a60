/*
 * Creates a wrapper that passes each cloud client call, with its arguments unchanged, to the
 * remote object while a contextual reflection scope from the scope provider is open. Every method
 * goes through Run, which enters the scope, makes the call and leaves the scope when the call
 * hands back its task. Disposing the wrapper disposes the remote object when that object is
 * disposable; the scope provider is left alone.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Bim360.Revit.Addin.Support.Revit.Remoting;
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.Remoting;

/// <summary>
/// Wraps the isolated Remote part's cloud client so that each call runs with the Remote part's load context
/// as the contextual reflection context.
/// </summary>
public class ForgeClientAdapterFactory : IRemoteAdapterFactory<IForgeClient>
{
    /// <summary>
    /// The remote object is cast without a type check: an object that does not implement
    /// IForgeClient throws InvalidCastException here. A null remote passes the cast and then fails
    /// in the adapter's constructor.
    /// </summary>
    public IForgeClient Create(object remote, IContextScopeProvider scopeProvider)
    {
        Check.IsNotNull(scopeProvider, nameof(scopeProvider));
        return new ForgeClientAdapter((IForgeClient)remote, scopeProvider);
    }

    private sealed class ForgeClientAdapter : IForgeClient, IDisposable
    {
        private readonly IForgeClient _remote;
        private readonly IContextScopeProvider _scope;

        public ForgeClientAdapter(IForgeClient remote, IContextScopeProvider scope)
        {
            _remote = remote ?? throw new ArgumentNullException(nameof(remote));
            _scope = scope;
        }

        /// <summary>
        /// The lambda captures the arguments, including the cancellation token, and the remote call
        /// receives them exactly as they were passed in.
        /// </summary>
        public Task<ModelVersion> GetItem(string hubId, string projectId, string itemId, CancellationToken cancellationToken) =>
            Run(() => _remote.GetItem(hubId, projectId, itemId, cancellationToken));

        public Task<IReadOnlyCollection<string>> FilterDeletedFolders(string projectId, IReadOnlyCollection<string> folderUrns, CancellationToken cancellationToken) =>
            Run(() => _remote.FilterDeletedFolders(projectId, folderUrns, cancellationToken));

        public Task<Acc2DIssuesPositionsResponse> GetAcc2DIssuesPositions(Guid projectId, IReadOnlyCollection<Acc2DIssueItem> requestedIssues, CancellationToken cancellationToken) =>
            Run(() => _remote.GetAcc2DIssuesPositions(projectId, requestedIssues, cancellationToken));

        public Task<TwoDimensionalViewableTransforms> GetTwoDimensionalViewableTransforms(Guid projectId, string versionUrn, string viewableId, CancellationToken cancellationToken) =>
            Run(() => _remote.GetTwoDimensionalViewableTransforms(projectId, versionUrn, viewableId, cancellationToken));

        public Task<IReadOnlyDictionary<string, IReadOnlyCollection<ViewableIdentifier>>> GetViewableIdentifiers(Guid projectId, IReadOnlyCollection<string> versionUrns, CancellationToken cancellationToken) =>
            Run(() => _remote.GetViewableIdentifiers(projectId, versionUrns, cancellationToken));

        public Task<Guid> CreateIssue(Guid projectId, AccIssuePushpin pushpin, AccIssuePushpinCamera view, AccNewIssueAttributes newIssueAttributes, CancellationToken cancellationToken) =>
            Run(() => _remote.CreateIssue(projectId, pushpin, view, newIssueAttributes, cancellationToken));

        public Task<Region> GetRegion(string hubId, CancellationToken cancellationToken) =>
            Run(() => _remote.GetRegion(hubId, cancellationToken));

        public Task<string> UploadIssueSnapshot(Guid projectId, Guid issueId, byte[] snapshot, CancellationToken cancellationToken) =>
            Run(() => _remote.UploadIssueSnapshot(projectId, issueId, snapshot, cancellationToken));

        /// <summary>
        /// Only the remote object is disposed here, and only when it implements IDisposable.
        /// </summary>
        public void Dispose() => (_remote as IDisposable)?.Dispose();

        // The contextual reflection context flows into the call's continuations.
        private T Run<T>(Func<T> call)
        {
            // The scope is left as soon as call returns. For a Task-returning call that is when
            // the task is handed back, which can be before the task completes.
            using (_scope.EnterContextualReflection())
            {
                return call();
            }
        }
    }
}
