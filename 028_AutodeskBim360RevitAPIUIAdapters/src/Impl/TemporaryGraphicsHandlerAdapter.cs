/*
 * Presents a project ITemporaryGraphicsHandler to Revit as a temporary graphics handler server.
 * Server id, name, vendor id and description are taken from the wrapped handler, the service id is
 * fixed, and Revit's click callback is wrapped in a TemporaryGraphicsCommandDataAdapter before the
 * project handler receives it.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters;
using Autodesk.Bim360.RevitAPI.Adapters.DB.ExternalService;
using IRevitITemporaryGraphicsHandler = Autodesk.Revit.UI.ITemporaryGraphicsHandler;
using IRevitExternalServices          = Autodesk.Revit.DB.ExternalService.ExternalServices;
using IRevitExternalServiceId         = Autodesk.Revit.DB.ExternalService.ExternalServiceId;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Impl;

[ExcludeFromCodeCoverage]
public class TemporaryGraphicsHandlerAdapter : RevitAdapter<ITemporaryGraphicsHandler>, IRevitITemporaryGraphicsHandler
{
    public TemporaryGraphicsHandlerAdapter(ITemporaryGraphicsHandler instance): base(instance)
    {
        
    }

    #region ITemporaryGraphicsHandler Members

    public Guid GetServerId()
    {
        return Instance.GetServerId();
    }

    public IRevitExternalServiceId GetServiceId()
    {
        // Fixed rather than taken from the wrapped handler, so this server always reports Revit's
        // built-in temporary graphics handler service.
        return IRevitExternalServices.BuiltInExternalServices.TemporaryGraphicsHandlerService;
    }

    public string GetName()
    {
        return Instance.GetName();
    }

    public string GetVendorId()
    {
        return Instance.GetVendorId();
    }

    public string GetDescription()
    {
        return Instance.GetDescription();
    }

    public void OnClick(Revit.UI.TemporaryGraphicsCommandData data)
    {
        OnClick(new TemporaryGraphicsCommandDataAdapter(data));
    }

    public void OnClick(ITemporaryGraphicsCommandData data)
    {
        Instance.OnClick(data);
    }

    #endregion
}
