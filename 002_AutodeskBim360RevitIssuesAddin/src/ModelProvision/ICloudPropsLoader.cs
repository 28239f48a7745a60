using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision.DTO;
using System.Threading;
using System.Threading.Tasks;
namespace Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;

/// <summary>
/// Loads information about the current model based on data obtained from Forge.
/// </summary>
public interface ICloudPropsLoader : IPropsLoader
{
    Task<IssueModelProps> LoadPropsAsync(
        PermanentId permanentId,
        CancellationToken cancellationToken = default);
}
