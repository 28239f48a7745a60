/*
 * Builds model properties for cloud models. One method derives a permanent id and path from an
 * open document and rejects models not in the cloud. The other fetches the item through the client
 * and maps it into IssueModelProps.
 */
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Bim360.Revit.Issues.Shared;
using Autodesk.Bim360.Revit.Issues.Shared.Exceptions;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.ModelProvision
{
    public class CloudPropsLoader : ICloudPropsLoader
    {
        private readonly IForgeClient _forgeClient;

        public CloudPropsLoader(IForgeClient forgeClient)
        {
            Check.IsNotNull(forgeClient, nameof(forgeClient));
            _forgeClient = forgeClient;
        }

        public ModelPropsLoadInfo GetModelPropsLoadInfo(IDocument document)
        {
            Check.IsNotNull(document, nameof(document));

            // a workshared model on a local server is not a cloud model
            var modelUrn = document.GetCloudModelUrn();
            // A document flagged as in the cloud but with no URN is also rejected.
            if (!document.IsModelInCloud || string.IsNullOrEmpty(modelUrn))
            {
                throw new NotCloudModelException();
            }

            // Built from the document's hub id, model URN and project id, in that argument order.
            var permanentId = new PermanentId(document.GetHubId(), modelUrn, document.GetProjectId());
            return new ModelPropsLoadInfo(true, permanentId, document.PathName);
        }

        public async Task<IssueModelProps> LoadPropsAsync(PermanentId permanentId, CancellationToken cancellationToken = default)
        {
            Check.IsNotNull(permanentId, nameof(permanentId));

            var item = await _forgeClient
                .GetItem(permanentId.AccountId, permanentId.ProjectId, permanentId.ModelUrn, cancellationToken)
                .ConfigureAwait(false);

            // Missing paths fall back to the file name and an empty folder. The model type is
            // always RCW, and Region is left unset, which GetSelectedModels fills in.
            return new IssueModelProps(permanentId)
            {
                ParentId = item.ParentId,
                FileName = item.FileName,
                FilePath = item.FilePath ?? item.FileName,
                FolderPath = item.FolderPath ?? string.Empty,
                IsLoaded = true,
                IsDeleted = item.IsDeleted,
                ModelType = ModelType.RCW,
                VersionId = item.VersionId,
                VersionNumber = item.VersionNumber,
            };
        }
    }
}
