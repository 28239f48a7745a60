/*
 * Mutable record of one cloud model file: account, project, item and version ids, its local file
 * and folder paths, its name, its parent and a deleted flag. IForgeClient.GetItem returns it.
 */
using System;

namespace Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities
{
	/// <summary>
	/// VersionNumber here is a string, while AccIssuePushpin takes an int of at least 1, so it
	/// needs parsing before it can feed a pushpin; every property starts as null or false.
	/// </summary>
	[Serializable] // Serializable necessary for cross-isolation
	public class ModelVersion
	{
		/// <summary>
		/// The accountId for the model file
		/// </summary>
		public string AccountId { get; set; }

		/// <summary>
		/// The projectId for the model file
		/// </summary>
		public string ProjectId { get; set; }

		/// <summary>
		/// The itemId of the model file
		/// </summary>
		public string ItemId { get; set; }

		/// <summary>
		/// The versionId of the model file. This is used to download the model file
		/// </summary>
		public string VersionId { get; set; }

		/// <summary>
		/// The absolute file path to the model file on the filesystem of this machine
		/// </summary>
		public string FilePath { get; set; }

		/// <summary>
		/// The absolute folder path to the model file on the filesystem of this machine
		/// </summary>
		public string FolderPath { get; set; }

		/// <summary>
		/// The name of the model file
		/// </summary>
		public string FileName { get; set; }

		/// <summary>
		/// The number of the version of the model
		/// </summary>
		public string VersionNumber { get; set; }

		/// <summary>
		/// The parent / folder id of the item
		/// </summary>
		public string ParentId { get; set; }

		/// <summary>
		/// Is the model deleted.
		/// </summary>
		public bool IsDeleted { get; set; }
	}
}
