/*
 * Wraps a Revit external event: Raise asks Revit to raise the event and converts Revit's request
 * result into the project ExternalEventRequest enum, and Dispose releases the wrapped Revit event.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters;
using Autodesk.Bim360.RevitAPI.Adapters.Helpers;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Impl;

[ExcludeFromCodeCoverage]
public sealed class ExternalEventAdapter : RevitAdapter<Revit.UI.ExternalEvent>, IExternalEvent
{
    public ExternalEventAdapter(Revit.UI.ExternalEvent instance) : base(instance)
    {
    }

    #region IExternalEvent Members

    public ExternalEventRequest Raise()
    {

        var revitResponseType = Instance.Raise();
        return revitResponseType.Convert<Revit.UI.ExternalEventRequest, ExternalEventRequest>();
    }

    #endregion

    #region IDisposable Members
 
    public void Dispose()
    {
        Instance.Dispose();
    }

    #endregion
}
