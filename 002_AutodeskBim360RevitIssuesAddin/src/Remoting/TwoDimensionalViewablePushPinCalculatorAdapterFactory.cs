/*
 * Wraps a remote 2D push-pin calculator so that each coordinate conversion runs while a contextual
 * reflection scope from the scope provider is open. The factory casts the remote object and pairs
 * it with that provider.
 */
using Autodesk.Bim360.Revit.Addin.Support.Revit.Remoting;
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Bim360.Revit.Issues.Shared.Forge.Entities;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.Remoting;

/// <summary>
/// Wraps the isolated Remote part's 2D push-pin calculator so that each call runs in the Remote part's load context.
/// </summary>
public class TwoDimensionalViewablePushPinCalculatorAdapterFactory : IRemoteAdapterFactory<ITwoDimensionalViewablePushPinCalculator>
{
    public ITwoDimensionalViewablePushPinCalculator Create(object remote, IContextScopeProvider scopeProvider)
    {
        Check.IsNotNull(scopeProvider, nameof(scopeProvider));
        return new CalculatorAdapter((ITwoDimensionalViewablePushPinCalculator)remote, scopeProvider);
    }

    private sealed class CalculatorAdapter : ITwoDimensionalViewablePushPinCalculator
    {
        private readonly ITwoDimensionalViewablePushPinCalculator _remote;
        private readonly IContextScopeProvider _scope;

        public CalculatorAdapter(ITwoDimensionalViewablePushPinCalculator remote, IContextScopeProvider scope)
        {
            // The remote is stored without a null check, so a null remote is accepted here and
            // fails only on the first call.
            _remote = remote;
            _scope = scope;
        }

        public double[] CalculateRevitPushPinCoordinate(TwoDimensionalViewableTransforms viewableTransforms, double[] xyAccUnitCoordinate)
        {
            // The call is synchronous, so the scope covers the whole computation and the creation
            // of the returned array.
            using (_scope.EnterContextualReflection())
            {
                return _remote.CalculateRevitPushPinCoordinate(viewableTransforms, xyAccUnitCoordinate);
            }
        }
    }
}
