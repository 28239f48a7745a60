/*
 * Pairs an issue id with its placement transform, a double array whose length is not checked.
 */
using System;

namespace Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities
{
	[Serializable] // Serializable necessary for cross-isolation
	public class Acc2DIssuePosition
	{
		public Guid IssueId { get; set; }
		public double[] PlacementTransform { get; set; }
	}
}
