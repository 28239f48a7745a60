/*
 * Resolves the host application for the current call from two injected sources, both rejected when
 * null: the UI application of the current call comes first, and the controlled application context
 * is the fallback. No state is kept beyond the two sources, so each read of Current asks them
 * again.
 */
using Autodesk.Bim360.RevitAPI.Adapters.ApplicationServices;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

/// <summary>
/// The host application of the current call; during start-up and shut-down that is the controlled application.
/// </summary>
internal class RevitCurrentApplicationProvider : IRevitCurrentApplicationProvider
{
    private readonly IRevitCurrentUIApplicationProvider _uiApplicationProvider;
    private readonly IRevitUIControlledApplicationContext _controlledApplicationContext;

    public RevitCurrentApplicationProvider(IRevitCurrentUIApplicationProvider uiApplicationProvider,
        IRevitUIControlledApplicationContext controlledApplicationContext)
    {
        Check.IsNotNull(uiApplicationProvider, nameof(uiApplicationProvider));
        Check.IsNotNull(controlledApplicationContext, nameof(controlledApplicationContext));
        _uiApplicationProvider = uiApplicationProvider;
        _controlledApplicationContext = controlledApplicationContext;
    }

    /// <summary>
    /// The first operand wins whenever a UI application is current. The second reaches the
    /// controlled application adapter and then its own ControlledApplication. When neither context
    /// has a value, Current yields null despite its non-nullable type.
    /// </summary>
    public IApplication Current
        => _uiApplicationProvider.Current?.Application
           ?? _controlledApplicationContext.Current?.ControlledApplication.ControlledApplication!;
}
