/*
 * Wraps a Revit IExternalServer and forwards its name, description, vendor id and server id
 * unchanged. MultiServerServiceAdapter.GetServer returns objects of this class, and AddServer
 * converts them back with ToRevit.
 */
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExternalService.Impl;

[ExcludeFromCodeCoverage]
public class ExternalServerAdapter : RevitAdapter<Autodesk.Revit.DB.ExternalService.IExternalServer>, IExternalServer
{
    public ExternalServerAdapter(Autodesk.Revit.DB.ExternalService.IExternalServer instance) : base(instance) { }

    public string GetDescription()
    {
        return Instance.GetDescription();
    }

    public string GetName()
    {
        return Instance.GetName();
    }

    public Guid GetServerId()
    {
        return Instance.GetServerId();
    }

    public string GetVendorId()
    {
        return Instance.GetVendorId();
    }
}
