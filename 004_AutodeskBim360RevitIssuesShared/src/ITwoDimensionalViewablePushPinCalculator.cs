/*
 * Maps an x/y coordinate through a viewable's two float transforms to a Revit pushpin coordinate
 * array.
 */
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;

namespace Autodesk.Bim360.Revit.Issues.Shared
{
	public interface ITwoDimensionalViewablePushPinCalculator
	{
		double[] CalculateRevitPushPinCoordinate(TwoDimensionalViewableTransforms viewableTransforms, double[] xyAccUnitCoordinate);
	}
}
