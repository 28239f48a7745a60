/*
 * Returned by GetAcc2DIssuesPositions, holding positions and per-issue errors together; either
 * collection is null unless assigned.
 */
using System;
using System.Collections.Generic;

namespace Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities
{
	[Serializable] // Serializable necessary for cross-isolation
	public class Acc2DIssuesPositionsResponse
	{
		public IReadOnlyCollection<Acc2DIssuePosition> Results { get; set; }
		public IReadOnlyCollection<Acc2DIssuePositionError> Errors { get; set; }
	}
}
