/*
 * Describes a failure for one issue id with title, detail and type strings; nothing is validated.
 */
using System;

namespace Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities
{
	[Serializable] // Serializable necessary for cross-isolation
	public class Acc2DIssuePositionError
	{
		public Guid IssueId { get; set; }
		public string Title { get; set; }
		public string Detail { get; set; }
		public string Type { get; set; }
	}
}
