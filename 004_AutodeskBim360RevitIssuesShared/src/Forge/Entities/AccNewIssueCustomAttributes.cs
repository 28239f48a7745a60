/*
 * Pairs a custom attribute definition id with a value of any type, stored without checks for a new
 * issue's CustomAttributes array.
 */
using System;

namespace Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities
{
	[Serializable] // Serializable necessary for cross-isolation
	public class AccNewIssueCustomAttributes
	{
		public AccNewIssueCustomAttributes(string attributeDefinitionId, object value)
		{
			AttributeDefinitionId = attributeDefinitionId;
			Value = value;
		}

		public string AttributeDefinitionId { get; }
		public object Value { get; }
	}
}
