/*
 * Implements the push-pin calculator interface by forwarding each call to a private
 * TwoDimensionalViewablePushPinCalculator, so its results and exceptions match calling that class
 * directly.
 */
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;

namespace Autodesk.Bim360.Revit.Issues.Remote;

/// <inheritdoc />
public sealed class TwoDimensionalViewablePushPinCalculatorRemote : ITwoDimensionalViewablePushPinCalculator
{
    private readonly TwoDimensionalViewablePushPinCalculator _calculator = new();

    /// <inheritdoc />
    public double[] CalculateRevitPushPinCoordinate(TwoDimensionalViewableTransforms viewableTransforms, double[] xyAccUnitCoordinate)
    {
        return _calculator.CalculateRevitPushPinCoordinate(viewableTransforms, xyAccUnitCoordinate);
    }
}
