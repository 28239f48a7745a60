/*
 * Immutable camera for an issue pushpin: global, up, eye, target, pivot and world-up points as
 * separate X, Y, Z doubles, plus an aspect ratio and projection settings.
 */
using System;

namespace Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities
{
	[Serializable] // Serializable necessary for cross-isolation
	public class AccIssuePushpinCamera
	{
		/// <summary>
		/// All twenty-one arguments are taken as given with no checks, and almost all are doubles,
		/// so swapping two in a call still compiles; callers must follow this exact order.
		/// </summary>
		public AccIssuePushpinCamera(
			double globalX, double globalY, double globalZ, 
			double upX, double upY, double upZ, 
			double eyeX, double eyeY, double eyeZ, 
			double targetX, double targetY, double targetZ, 
			double pivotX, double pivotY, double pivotZ, 
			double worldUpX, double worldUpY, double worldUpZ, 
			double aspectRatio, 
			bool isOrthographic, 
			double orthoHeightOrFieldOfView)
		{
			GlobalX = globalX;
			GlobalY = globalY;
			GlobalZ = globalZ;
			 
			UpX = upX;
			UpY = upY;
			UpZ = upZ;
			 
			EyeX = eyeX;
			EyeY = eyeY;
			EyeZ = eyeZ;
			 
			TargetX = targetX;
			TargetY = targetY;
			TargetZ = targetZ;
			 
			PivotX = pivotX;
			PivotY = pivotY;
			PivotZ = pivotZ;
			 
			WorldUpX = worldUpX;
			WorldUpY = worldUpY;
			WorldUpZ = worldUpZ;
			 
			AspectRatio = aspectRatio;
			 
			// One value serves both projection modes, so a reader has to check IsOrthographic to
			// know whether OrthographicHeightOrFieldOfView is a height or an angle.
			IsOrthographic = isOrthographic;
			OrthographicHeightOrFieldOfView = orthoHeightOrFieldOfView;
		}

		public double GlobalX { get; }
		public double GlobalY { get; }
		public double GlobalZ { get; }
		public double UpX { get; }
		public double UpY { get; }
		public double UpZ { get; }
		public double EyeX { get; }
		public double EyeY { get; }
		public double EyeZ { get; }
		public double TargetX { get; }
		public double TargetY { get; }
		public double TargetZ { get; }
		public double PivotX { get; }
		public double PivotY { get; }
		public double PivotZ { get; }
		public double WorldUpX { get; }
		public double WorldUpY { get; }
		public double WorldUpZ { get; }
		public double AspectRatio { get; }
		public bool IsOrthographic { get; }
		public double OrthographicHeightOrFieldOfView { get; }
	}
}
