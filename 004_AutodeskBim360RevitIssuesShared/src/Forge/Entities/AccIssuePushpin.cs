/*
 * Immutable pushpin for a new issue: the model it points at, its viewable, a 3D position and a
 * 2D/3D flag, all validated once in the constructor.
 */
using System;

namespace Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities
{
	[Serializable] // Serializable necessary for cross-isolation
	public class AccIssuePushpin
	{
		public AccIssuePushpin(string externalId, string externalUrn, int externalVersionNumber, string viewableId, string viewableName, double positionX, double positionY, double positionZ, bool is3D)
		{
			// Null strings fail here with ArgumentNullException before any other check, so a null
			// id combined with version 0 reports the id, not the version.
			ExternalId = externalId ?? throw new ArgumentNullException(nameof(externalId));
			ExternalUrn = externalUrn ?? throw new ArgumentNullException(nameof(externalUrn));
			ViewableId = viewableId ?? throw new ArgumentNullException(nameof(viewableId));
			ViewableName = viewableName ?? throw new ArgumentNullException(nameof(viewableName));

			ExternalVersionNumber = externalVersionNumber;

			// The coordinates and the flag are stored without checks.
			PositionX = positionX;
			PositionY = positionY;
			PositionZ = positionZ;

			Is3D = is3D;

			// Versions start at 1: passing 0 or a negative number throws ArgumentException naming
			// externalVersionNumber.
			if (ExternalVersionNumber < 1)
			{
				throw new ArgumentException($"{nameof(externalVersionNumber)}");
			}

			// Empty or whitespace text such as " " gets past the null checks above and is rejected
			// here instead.
			if(String.IsNullOrWhiteSpace(ExternalId))
			{
				throw new ArgumentException($"{nameof(externalId)}");
			}

			if(String.IsNullOrWhiteSpace(ExternalUrn))
			{
				throw new ArgumentException($"{nameof(externalUrn)}");
			}

			if(String.IsNullOrWhiteSpace(ViewableId))
			{
				throw new ArgumentException($"{nameof(viewableId)}");
			}

			if(String.IsNullOrWhiteSpace(ViewableName))
			{
				throw new ArgumentException($"{nameof(viewableName)}");
			}
		}

		public string ExternalId { get; }
		public string ExternalUrn { get; }
		public int ExternalVersionNumber { get; }
		public string ViewableId { get; }
		public string ViewableName { get; }
		public double PositionX { get; }
		public double PositionY { get; }
		public double PositionZ { get; }
		public bool Is3D { get; }
	}
}
