/*
 * Two float-array transforms for a 2D viewable, returned by IForgeClient and fed to the pushpin
 * calculator; their lengths are not checked.
 */
using System;

namespace Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities
{
	[Serializable] // Serializable necessary for cross-isolation
	public sealed class TwoDimensionalViewableTransforms
	{
		public float[] UnitToLmvPageTransform { get; set; }
		public float[] LmvPageToLocalTransform { get; set; }
	}
}
