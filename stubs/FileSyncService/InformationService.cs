// Stands in for the local file-sync service's information endpoint: says which API versions it serves and that it runs.
using Autodesk.DesktopConnector.API.InfoProxies;

namespace FileSyncService;

internal sealed class InformationService
{
    public AutodeskDriveServiceInformation Discover() => new()
    {
        CurrentVersion = 7, MinimumVersion = 7, CurrentMinorVersion = 9, RunningState = RunningState.Running,
    };
}
