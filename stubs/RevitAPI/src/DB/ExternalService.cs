// Stand-in for the host CAD application's API: the external services that add-ins register servers with.
// The host keeps one multi-server service per built-in service id for the session.
namespace Autodesk.Revit.DB.ExternalService;

public class ExternalServiceId : APIObject
{
    internal ExternalServiceId(Guid guid) => Guid = guid;

    public Guid Guid { get; }
}

public static class ExternalServices
{
    public static class BuiltInExternalServices
    {
        public static ExternalServiceId TemporaryGraphicsHandlerService { get; } = new(new Guid("5a6d5f4e-1d0a-4f6b-9d1e-7a0b3c2d4e01"));
        public static ExternalServiceId DirectContext3DService { get; } = new(new Guid("5a6d5f4e-1d0a-4f6b-9d1e-7a0b3c2d4e02"));
    }
}

public interface IExternalServer
{
    string GetDescription();
    string GetName();
    Guid GetServerId();
    ExternalServiceId GetServiceId();
    string GetVendorId();
}

public abstract class ExternalService : APIObject
{
    private readonly Dictionary<Guid, IExternalServer> _servers = new();

    private protected ExternalService(ExternalServiceId serviceId) => ServiceId = serviceId;

    public ExternalServiceId ServiceId { get; }

    public void AddServer(IExternalServer server)
    {
        if (server.GetServiceId()?.Guid != ServiceId.Guid)
        {
            throw new ArgumentException("The server is not for this service.", nameof(server));
        }

        lock (_servers)
        {
            _servers.Add(server.GetServerId(), server);
        }
    }

    public void RemoveServer(Guid serverId)
    {
        lock (_servers)
        {
            if (!_servers.Remove(serverId))
            {
                throw new ArgumentException("The server is not registered.", nameof(serverId));
            }
        }
    }

    public IExternalServer GetServer(Guid serverId)
    {
        lock (_servers)
        {
            return _servers.GetValueOrDefault(serverId);
        }
    }

    public IList<Guid> GetRegisteredServerIds()
    {
        lock (_servers)
        {
            return _servers.Keys.ToList();
        }
    }
}

public class MultiServerService : ExternalService
{
    private List<Guid> _active = new();

    internal MultiServerService(ExternalServiceId serviceId) : base(serviceId) { }

    public IList<Guid> GetActiveServerIds() => _active.Where(id => GetServer(id) != null).ToList();

    public void SetActiveServers(IList<Guid> serverIds)
    {
        if (serverIds.Any(id => GetServer(id) == null))
        {
            throw new ArgumentException("A server is not registered.", nameof(serverIds));
        }

        _active = serverIds.ToList();
    }
}

public static class ExternalServiceRegistry
{
    private static readonly Dictionary<Guid, ExternalService> Services = new[]
    {
        ExternalServices.BuiltInExternalServices.TemporaryGraphicsHandlerService,
        ExternalServices.BuiltInExternalServices.DirectContext3DService
    }.ToDictionary(id => id.Guid, id => (ExternalService)new MultiServerService(id));

    public static ExternalService GetService(ExternalServiceId serviceId) => Services.GetValueOrDefault(serviceId.Guid);
}
