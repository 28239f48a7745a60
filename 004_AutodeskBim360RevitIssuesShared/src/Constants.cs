/*
 * Holds fixed identifiers and display names the add-in registers with the host: a vendor id, GUIDs
 * for a temporary graphics server, two panes and an SSO observer, button data names, help ids and
 * file names.
 */
using System;

namespace Autodesk.Bim360.Revit.Issues.Shared
{
	public static class Constants
	{
		public static readonly string RiaVendorId = "ADSK";
		/// <summary>
		/// Each GUID in this class is a fixed literal, so every run registers under the same
		/// identity, and the four GUIDs here are all distinct.
		/// </summary>
		public static readonly Guid RiaTemporaryGraphicsServerGuid = new Guid("70cd437f-c0eb-4274-8b6a-2269ae2d54bf");
		
		public static readonly string RiaTemporaryGraphicsServerName = "RIA Temporary Graphics Server";
		public static readonly string RiaTemporaryGraphicsServerDescription = "RIA temporary graphics";
		
		public static readonly string IssuesPushButtonDataName = "Issues";
		public static readonly string LaunchAssociatedModelsPushButtonDataName = "RIA: Launch Associated Models";
		public static readonly string OverviewPushButtonDataName = "RIA: Overview";
		public static readonly string ReloadPushButtonDataName = "RIA: Reload";
		
		public static readonly Guid IssuesPaneGuid = new Guid("c4dd84ec-7ca3-4376-8d0d-a2d7ab51839d");
		public static readonly Guid OverviewPaneGuid = new Guid("7ea0c015-108d-4a04-be52-319251f66e78");

		public static readonly Guid SsoObserverGuid = new Guid("4a591d9d-4241-4dd7-b736-4a871a3ca943");
		
		/// <summary>
		/// A neutral navigation target that loads an empty page.
		/// </summary>
		public static readonly string BlankUri = "about:blank";

		public static readonly string CustomViewHID = "HID_ISSUES_ADDIN_VIEW";
		public static readonly string IssueAddinHID = "HID_ISSUE_ADDIN_REVIT";
		
		public static readonly string IssuesGlobalFileName = "Issues_Global";
		public static readonly string IssuesFileName = "Issues_File";
		public static readonly string OverviewProjectFileName = "Overview_Project";
	}
}
