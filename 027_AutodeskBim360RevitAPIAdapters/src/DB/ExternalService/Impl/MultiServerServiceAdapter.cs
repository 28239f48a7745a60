/*
 * Wraps a Revit MultiServerService so servers can be added, removed, listed and activated through
 * adapter types. A server is passed in as IExternalServer and converted with ToRevit. The id lists
 * go to and come from Revit as the same list objects, and GetServer wraps its result in a new
 * ExternalServerAdapter. Dispose forwards to the wrapped service.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Extensions;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExternalService.Impl;

[ExcludeFromCodeCoverage]
public sealed class MultiServerServiceAdapter : RevitAdapter<Autodesk.Revit.DB.ExternalService.MultiServerService>, IMultiServerService
{
    public MultiServerServiceAdapter(Autodesk.Revit.DB.ExternalService.MultiServerService instance) : base(instance) { }

    public void AddServer(IExternalServer server)
    {
        Check.IsNotNull(server, nameof(server));

        var e = server.ToRevit<Autodesk.Revit.DB.ExternalService.IExternalServer>();

        Instance.AddServer(e);
    }

    public void Dispose()
    {
        Instance.Dispose();
    }

    public IList<Guid> GetActiveServerIds()
    {
        return Instance.GetActiveServerIds();
    }

    public IList<Guid> GetRegisteredServerIds()
    {
        return Instance.GetRegisteredServerIds();
    }

    public IExternalServer GetServer(Guid serverId)
    {
        // The server Revit returns is wrapped without a null test.
        var result = Instance.GetServer(serverId);
        return new ExternalServerAdapter(result);
    }

    public void RemoveServer(Guid serverId)
    {
        Instance.RemoveServer(serverId);
    }

    public void SetActiveServers(IList<Guid> serverIds)
    {
        // serverIds reaches Revit as given, with no null check here.
        Instance.SetActiveServers(serverIds);
    }
}
