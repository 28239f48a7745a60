/*
 * Identifies a server registered with an external service by its id, name, vendor and description.
 */
using System;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExternalService;

public interface IExternalServer : IRevitAdapter
{
    string GetDescription();
    string GetName();
    Guid GetServerId();
    string GetVendorId();
}
