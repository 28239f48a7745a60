/*
 * Two-step props lookup: get load info from a document, then pass that info to GetProps to fetch
 * the model props asynchronously.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using System.Threading;
using System.Threading.Tasks;
namespace Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;

public interface IPropsProvider
{
    ModelPropsLoadInfo GetModelPropsLoadInfo(IDocument document);

    Task<IssueModelProps> GetProps(
        ModelPropsLoadInfo loadInfo,
        CancellationToken cancellationToken);
}
