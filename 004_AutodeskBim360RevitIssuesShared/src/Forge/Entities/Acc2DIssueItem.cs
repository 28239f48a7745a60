/*
 * Names one issue by its id and lineage URN, for GetAcc2DIssuesPositions requests.
 */
using System;

namespace Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities
{
	[Serializable] // Serializable necessary for cross-isolation
	public class Acc2DIssueItem
	{
		public Guid IssueId {get;set;}
		public string LineageUrn {get;set;}
	}
}
