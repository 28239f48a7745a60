/*
 * Manages servers keyed by GUID: servers are added, fetched or removed by id, a list of ids is set
 * as the active ones, and registered and active ids are read back separately; the service is
 * disposable.
 */
using System;
using System.Collections.Generic;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExternalService;

public interface IMultiServerService : IRevitAdapter, IDisposable
{
    void AddServer(IExternalServer server);
    IList<Guid> GetActiveServerIds();
    IList<Guid> GetRegisteredServerIds();
    IExternalServer GetServer(Guid serverId);
    void SetActiveServers(IList<Guid> serverIds);
    void RemoveServer(Guid serverId);
}
