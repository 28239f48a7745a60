/*
 * Creates Revit external events for project handlers: the handler is wrapped for Revit, Revit
 * creates the event from that wrapper, and the resulting event is returned wrapped again for the
 * project.
 */
using System.Diagnostics.CodeAnalysis;
using IRevitExternalEvent = Autodesk.Revit.UI.ExternalEvent;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Impl;

[ExcludeFromCodeCoverage]
public class ExternalEventStaticAdapter : IExternalEventStatic
{
    /// <summary>
    /// Passed to every handler wrapper this class creates.
    /// </summary>
    private readonly IViewFactory _viewFactory;

    public ExternalEventStaticAdapter(IViewFactory viewFactory)
    {
        _viewFactory = viewFactory;
    }

    #region IExternalEventStatic Members

    public IExternalEvent Create(IExternalEventHandler handler)
    {
        var handlerAdapterIn = new ExternalEventHandlerAdapterIn(handler, _viewFactory);
        var instance         = IRevitExternalEvent.Create(handlerAdapterIn);

        return new ExternalEventAdapter(instance);
    }

    #endregion
}
