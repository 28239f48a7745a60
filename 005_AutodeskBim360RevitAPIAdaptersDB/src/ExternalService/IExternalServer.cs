/*
 * Wraps a server identified by a GUID and a name.
 */
using System;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExternalService
{
    public interface IExternalServer : IRevitAdapter
    {
        Guid GetServerId();
        String GetName();
    }
}
