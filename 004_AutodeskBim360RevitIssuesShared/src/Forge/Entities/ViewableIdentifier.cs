/*
 * Identifies one viewable by guid, id and name, plus a Revit phase flag;
 * IForgeClient.GetViewableIdentifiers returns these in groups.
 */
using System;

namespace Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities
{
	[Serializable] // Serializable necessary for cross-isolation
	public class ViewableIdentifier
	{
		public ViewableIdentifier(string viewableGuid, string viewableId, string viewableName, bool isRevitPhase)
		{
			// Null is rejected first with ArgumentNullException; empty or whitespace text then
			// fails the checks below with ArgumentException.
			ViewableGuid = viewableGuid ?? throw new ArgumentNullException(nameof(viewableGuid));
			ViewableId = viewableId ?? throw new ArgumentNullException(nameof(viewableId));
			ViewableName = viewableName ?? throw new ArgumentNullException(nameof(viewableName));

			IsRevitPhase = isRevitPhase;

			if (String.IsNullOrWhiteSpace(ViewableGuid))
			{
				throw new ArgumentException($"{nameof(viewableGuid)}");
			}

			if (String.IsNullOrWhiteSpace(ViewableId))
			{
				throw new ArgumentException($"{nameof(viewableId)}");
			}

			if (String.IsNullOrWhiteSpace(ViewableName))
			{
				throw new ArgumentException($"{nameof(viewableName)}");
			}
		}

		public string ViewableGuid { get; }
		public string ViewableId { get; }
		public string ViewableName { get; }
		/// <summary>
		/// Only this property has a setter, so the phase flag can change after construction while
		/// the three strings cannot.
		/// </summary>
		public bool IsRevitPhase { get; set; }
	}
}
