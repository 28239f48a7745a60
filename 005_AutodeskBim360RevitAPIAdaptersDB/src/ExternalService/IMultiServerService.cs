/*
 * Disposable multi-server service. It adds servers and looks them up or removes them by GUID. It
 * keeps separate lists of registered and active server ids, and SetActiveServers chooses the
 * active ones.
 */
using System;
using System.Collections.Generic;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExternalService
{
    public interface IMultiServerService : IDisposable, IRevitAdapter
    {
        void RemoveServer(Guid serverId);
        IList<Guid> GetActiveServerIds();
        IList<Guid> GetRegisteredServerIds();
        void SetActiveServers(IList<Guid> serverIds);
        void AddServer(IExternalServer server);
        IExternalServer GetServer(Guid serverId);
    }
}
