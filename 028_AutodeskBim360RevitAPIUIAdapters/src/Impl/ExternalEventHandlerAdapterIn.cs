/*
 * Lets a project IExternalEventHandler serve as Revit's event handler: when Revit executes the
 * event, the Revit UIApplication it supplies is wrapped in a UIApplicationAdapter with the stored
 * view factory before the project handler runs.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;
using IRevitUIApplication = Autodesk.Revit.UI.UIApplication;
using IRevitIExternalEventHandler = Autodesk.Revit.UI.IExternalEventHandler;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Impl;

[ExcludeFromCodeCoverage]
public class ExternalEventHandlerAdapterIn : IRevitIExternalEventHandler
{
    private readonly IExternalEventHandler _instance;
    private readonly IViewFactory          _viewFactory;

    public ExternalEventHandlerAdapterIn(IExternalEventHandler instance, IViewFactory viewFactory)
    {
        _viewFactory = viewFactory;
        _instance    = instance;
    }

    #region IRevitIExternalEventHandler Members

    public void Execute(IRevitUIApplication app)
    {
        // A new adapter is built for each execution; nothing is kept between calls.
        var pUiApplication = new UIApplicationAdapter(app, _viewFactory);
        
        _instance.Execute(pUiApplication);
    }

    public string GetName()
    {
        return _instance.GetName();
    }

    #endregion
}
