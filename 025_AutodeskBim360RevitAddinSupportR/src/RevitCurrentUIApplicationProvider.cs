using Autodesk.Bim360.RevitAPIUI.Adapters;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

/// <summary>
/// The UI application of the current host call: the one pushed for a host event, else the running command's.
/// </summary>
internal class RevitCurrentUIApplicationProvider : IRevitCurrentUIApplicationProvider
{
    private readonly IRevitUIApplicationContext _applicationContext;
    private readonly IRevitCurrentCommandContext _commandContext;

    public RevitCurrentUIApplicationProvider(IRevitUIApplicationContext applicationContext, IRevitCurrentCommandContext commandContext)
    {
        Check.IsNotNull(applicationContext, nameof(applicationContext));
        Check.IsNotNull(commandContext, nameof(commandContext));
        _applicationContext = applicationContext;
        _commandContext = commandContext;
    }

    public IUIApplication Current
        => _applicationContext.Current?.Application ?? _commandContext.Current?.Current.Application!;
}
