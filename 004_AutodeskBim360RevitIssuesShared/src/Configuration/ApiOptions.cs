/*
 * Settable implementation of IApiOptions; both strings stay null until they are assigned.
 */
using System;

namespace Autodesk.Bim360.Revit.Issues.Shared.Configuration
{
	[Serializable] // Serializable necessary for cross-isolation
    public class ApiOptions : IApiOptions
    {
		public string ForgeApiUri { get; set; }
		public string IssuesApiUriFragment { get; set; }
	}
}
