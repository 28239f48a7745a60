/*
 * Immutable set of fields for creating an issue, passed to IForgeClient.CreateIssue; text, ids and
 * dates are stored exactly as given.
 */
using System;

namespace Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities
{
	[Serializable] // Serializable necessary for cross-isolation
	public class AccNewIssueAttributes
	{
		/// <summary>
		/// Nothing is checked, so any field may be null; the two dates are nullable, which lets a
		/// caller leave the start or due date unset.
		/// </summary>
		public AccNewIssueAttributes(
			string title, 
			string description, 
			string status, 
			string assignedTo, 
			string assignedToType, 
			DateTimeOffset? startDate, 
			DateTimeOffset? dueDate, 
			string locationDetails, 
			string locationId, 
			string issueTypeId, 
			string rootCauseId, 
			string ownerId, 
			string[] watchers, 
			AccNewIssueCustomAttributes[] customAttributes)
		{
			Title = title;
			Description = description;

			Status = status;

			AssignedTo = assignedTo;
			AssignedToType = assignedToType;

			StartDate = startDate;
			DueDate = dueDate;

			LocationDetails = locationDetails;
			LocationId = locationId;

			IssueTypeId = issueTypeId;
			RootCauseId = rootCauseId;
			OwnerId = ownerId;

			// The arrays are stored by reference, not copied, so later changes the caller makes to
			// watchers or customAttributes show through these properties.
			Watchers = watchers;

			CustomAttributes = customAttributes;
		}

		public string Title { get; }
		public string Description { get; }
		public string Status { get; }
		public string AssignedTo { get; }
		public string AssignedToType { get; }
		public DateTimeOffset? StartDate { get; }
		public DateTimeOffset? DueDate { get; }
		public string LocationDetails { get; }
		public string LocationId { get; }
		public string IssueTypeId { get; }
		public string RootCauseId { get; }
		public string OwnerId { get; }
		public string[] Watchers { get; }
		public AccNewIssueCustomAttributes[] CustomAttributes { get; }
	}
}
