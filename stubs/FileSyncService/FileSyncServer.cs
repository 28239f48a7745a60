// Stands in for the local file-sync service: serves its drive and information contracts on a local HTTP address.
using Autodesk.DesktopConnector.API.InfoProxies;
using Autodesk.DesktopConnector.API.Proxies;

namespace FileSyncService;

public sealed class FileSyncServer : IDisposable
{
    private readonly SoapHost _host;

    private FileSyncServer(SoapHost host) => _host = host;

    /// <summary>Serves the drive folder, with the cloud ids of the data file, at the base address (e.g. http://127.0.0.1:8790/).</summary>
    public static FileSyncServer Start(string driveFolder, string dataFile, string baseAddress)
    {
        var host = new SoapHost(baseAddress.TrimEnd('/') + "/")
            .Serve<IDesktopConnectorService>(new FileSyncDrive(driveFolder, dataFile))
            .Serve<IAutodeskDriveInformationService>(new InformationService());
        host.Start();
        return new FileSyncServer(host);
    }

    public void Dispose() => _host.Dispose();

    // FileSyncService <drive folder> [<data file, default: <drive folder>.json>] [<base address, default: $FILESYNC_SERVICE_URL>]
    private static void Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.Error.WriteLine("usage: FileSyncService <drive folder> [<data file>] [<base address>]");
            Environment.Exit(2);
        }

        var drive = Path.GetFullPath(args[0]);
        var dataFile = args.Length > 1 && args[1] != "" ? args[1] : drive.TrimEnd(Path.DirectorySeparatorChar) + ".json";
        var address = args.Length > 2 ? args[2] : Environment.GetEnvironmentVariable("FILESYNC_SERVICE_URL") ?? "http://127.0.0.1:8790/";
        using var server = Start(drive, dataFile, address);
        Console.WriteLine($"file-sync service: drive {drive} (ids {dataFile}) at {address}");
        Thread.Sleep(Timeout.Infinite);
    }
}
