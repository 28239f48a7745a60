/*
 * Asynchronous cloud operations the add-in needs: item lookup, folder filtering, 2D issue
 * positions and transforms, viewable lookup, issue creation, region lookup and snapshot upload.
 * Every call takes a CancellationToken.
 */
using Autodesk.Bim360.Revit.Issues.Shared.Configuration;
using Autodesk.Bim360.Revit.Issues.Shared.Extensions;
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Bim360.Revit.Issues.Shared
{
	public interface IForgeClient
	{
		/// <summary>
		/// Hub and project ids are strings here and in FilterDeletedFolders but Guids in the later
		/// calls, so callers convert between the two forms.
		/// </summary>
		Task<ModelVersion> GetItem(string hubId, string projectId, string itemId, CancellationToken cancellationToken);
		Task<IReadOnlyCollection<string>> FilterDeletedFolders(string projectId, IReadOnlyCollection<string> folderUrns, CancellationToken cancellationToken);
		Task<Acc2DIssuesPositionsResponse> GetAcc2DIssuesPositions(Guid projectId, IReadOnlyCollection<Acc2DIssueItem> requestedIssues, CancellationToken cancellationToken);
		Task<TwoDimensionalViewableTransforms> GetTwoDimensionalViewableTransforms(Guid projectId, string versionUrn, string viewableId, CancellationToken cancellationToken);
		Task<IReadOnlyDictionary<string, IReadOnlyCollection<ViewableIdentifier>>> GetViewableIdentifiers(Guid projectId, IReadOnlyCollection<string> versionUrns, CancellationToken cancellationToken);

		/// <summary>
		/// Returns the new issue's Guid, which UploadIssueSnapshot needs, so a snapshot upload can
		/// only follow a successful create.
		/// </summary>
		Task<Guid> CreateIssue(Guid projectId, AccIssuePushpin pushpin, AccIssuePushpinCamera view, AccNewIssueAttributes newIssueAttributes, CancellationToken cancellationToken);
		Task<Region> GetRegion(string hubId, CancellationToken cancellationToken);

		Task<string> UploadIssueSnapshot(Guid projectId, Guid issueId, byte[] snapshot, CancellationToken cancellationToken);
	}
}
