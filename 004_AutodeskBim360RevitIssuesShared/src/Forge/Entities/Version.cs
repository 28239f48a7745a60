/*
 * Mutable display name, item URN, id and name of one version.
 */
using System;
 
namespace Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities
{
	/// <summary>
	/// In any file that imports both this namespace and System, the bare name Version is ambiguous
	/// with System.Version, so qualify it there.
	/// </summary>
	[Serializable] // Serializable necessary for cross-isolation
	public class Version
	{
		/// <summary>
		/// The display name of the version
		/// </summary>
		public string DisplayName { get; set; }

		/// <summary>
		/// The urn of the version
		/// </summary>
		public string ItemUrn { get; set; }

		/// <summary>
		/// The item id of the version
		/// </summary>
		public string Id { get; set; }

		/// <summary>
		/// The name of the version item
		/// </summary>
		public string Name { get; set; }
	}
}
