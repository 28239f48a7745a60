using System.Threading;
using System.Threading.Tasks;
namespace Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;

/// <summary>
/// Loads information about the current model based on Desktop Connector.
/// </summary>
public interface IDesktopConnectorPropsLoader : IPropsLoader
{
    Task<IssueModelProps> LoadPropsAsync(
        ModelPropsLoadInfo loadInfo,
        CancellationToken cancellationToken = default);
}
