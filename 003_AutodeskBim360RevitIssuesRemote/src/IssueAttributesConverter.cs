using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AccIssuesV1.Generated.Client;
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using Status = Autodesk.AccIssuesV1.Generated.Client.Status;
using AssignedToType = Autodesk.AccIssuesV1.Generated.Client.AssignedToType;

namespace Autodesk.Bim360.Revit.Issues.Remote
{
    /// <summary>
    /// Class used to convert strings and complex types
    /// </summary>
    public static class IssueAttributesConverter
    {
        /// <summary>
        /// Convert from a string to a Status
        /// </summary>
        /// <param name="status">The string version of a Status</param>
        /// <returns>The Status enum</returns>
        /// <exception cref="ArgumentException">Thrown if the string is not a valid Status</exception>
        public static Status StatusFromString(string status)
        {
            return status switch
            {
                "open" => Status.Open,
                "pending" => Status.Pending,
                "in_review" => Status.InReview,
                "closed" => Status.Closed,
                "draft" => Status.Draft,
                "in_progress" => Status.InProgress,
                "completed" => Status.Completed,
                "not_approved" => Status.NotApproved,
                "in_dispute" => Status.InDispute,
                _ => throw new ArgumentException($"Unknown value for issue attribute '{nameof(Status)}': '{status}'", nameof(status))
            };
        }

        /// <summary>
        /// Convert from a string to an AssignedToType
        /// </summary>
        /// <param name="assignedToType">The string version of an AssignedToType</param>
        /// <returns>The AssignedToType enum</returns>
        /// <exception cref="ArgumentException">Thrown if the string is not a valid AssignedToType</exception>
        public static AssignedToType AssignedToTypeFromString(string assignedToType)
        {
            return assignedToType switch
            {
                "user" => AssignedToType.User,
                "company" => AssignedToType.Company,
                "role" => AssignedToType.Role,
                _ => throw new ArgumentException($"Unknown value for issue attribute  '{nameof(AssignedToType)}': '{assignedToType}'",
                    nameof(assignedToType))
            };
        }

        /// <summary>
        /// Convert an array ofAccNewIssueCustomAttributes into an ICollection of CustomAttributes
        /// </summary>
        /// <param name="customAttributes">The array of custom attributes</param>
        /// <returns>An ICollection of CustomAttribute</returns>
        public static ICollection<CustomAttribute> CustomAttributeCollectionFromAccNewIssueCustomAttributesArray(
            AccNewIssueCustomAttributes[] customAttributes)
        {
            var query = from attribute in customAttributes
                select new CustomAttribute()
                {
                    AttributeDefinitionId = Guid.Parse(attribute.AttributeDefinitionId), 
                    Value = attribute.Value
                };

            return query.ToList();
        }
    }
}
