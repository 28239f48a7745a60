/*
 * Resolves and loads issue model properties for models that are synced locally through the desktop
 * connector rather than opened from the cloud. GetModelPropsLoadInfo turns a document's local path
 * into a PermanentId built from the connector's forge properties. LoadPropsAsync later uses that
 * id to look the file up again, fill an IssueModelProps and derive a folder path relative to the
 * project's connector workspace. Both calls go through the shared connector facade, and the path
 * adapter only splits the full path.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Bim360.DesktopConnector.Issues;
using Autodesk.Bim360.Revit.Issues.Addin.Helpers;
using Autodesk.Bim360.Revit.Issues.Shared.Exceptions;
using Autodesk.Bim360.RevitAPI.Adapters.DB;

namespace Autodesk.Bim360.Revit.Issues.Addin.ModelProvision
{
    public class DesktopConnectorPropsLoader : IDesktopConnectorPropsLoader
    {
        protected readonly IDesktopConnectorFacade _desktopConnector;

        protected readonly IPathAdapter _pathAdapter;

        public DesktopConnectorPropsLoader(IDesktopConnectorFacade desktopConnector, IPathAdapter pathAdapter)
        {
            _desktopConnector = desktopConnector;
            _pathAdapter = pathAdapter;
        }

        public ModelPropsLoadInfo GetModelPropsLoadInfo(IDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }

            var filePath = document.PathName;
            if (string.IsNullOrEmpty(filePath))
            {
                throw new DocumentPathNullOrEmptyException();
            }

            // Only the first entry of the returned map is used, and an empty map makes First throw
            // InvalidOperationException. The hub id becomes the account id and the item id becomes
            // the model urn.
            var forgeProps = _desktopConnector.GetFileForgePropertiesByFilePaths(new[] { filePath }).Values.First();
            var permanentId = new PermanentId(
                forgeProps.ForgeHubId,
                forgeProps.ForgeItemId,
                forgeProps.ForgeProjectId);
            // IsInCloud is false, so PropsProvider.GetProps routes loading back to this class
            // instead of the cloud loader.
            var props = new ModelPropsLoadInfo(false, permanentId, filePath);
            return props;
        }

        public Task<IssueModelProps> LoadPropsAsync(ModelPropsLoadInfo loadInfo, CancellationToken cancellationToken = default)
        {
            if (loadInfo == null)
            {
                throw new ArgumentNullException(nameof(loadInfo));
            }

            IssueModelProps modelProps;
            // The triplet strips the forge prefix from the account and project ids but keeps the
            // model urn as is.
            var permanentIdTriplet = loadInfo.PermanentId.ToTriplet();
            try
            {
                var forgeProps = _desktopConnector.GetFileForgePropertiesByPermanentId(permanentIdTriplet);

                var fileName = _pathAdapter.GetFileName(forgeProps.FullPath);
                var filepath = _pathAdapter.GetDirectoryName(forgeProps.FullPath);
                var folderPath = GetDocsFolderPath(filepath, loadInfo);

                // Both paths get forward slashes, so a local "A\B\m.rvt" is stored as "A/B/m.rvt".
                modelProps = new IssueModelProps(loadInfo.PermanentId)
                {
                    ParentId = forgeProps.ForgeParentId,
                    FileName = fileName,
                    FilePath = forgeProps.FullPath.Replace('\\', '/'),
                    IsLoaded = true,
                    FolderPath = folderPath.Replace('\\', '/'),
                    ModelType = ModelType.DesktopConnector,
                    VersionId = forgeProps.ForgeVersionId,
                };
            }
            catch (FileForgePropertiesNotFoundException)
            {
                // A file the connector no longer knows is reported as an unloaded model with an
                // empty id rather than as an error. Every other exception propagates.
                modelProps = new IssueModelProps(PermanentId.Empty)
                {
                    IsLoaded = false,
                };
            }
            catch (Exception e)
            {
                e.ToString();
                throw;
            }

            // The work runs synchronously, and the result is wrapped in an already completed task.
            return Task.FromResult(modelProps);
        }

        private string GetDocsFolderPath(string filepath, ModelPropsLoadInfo loadInfo)
        {
            // A missing directory yields an empty folder path without asking the connector for the
            // project root.
            if (string.IsNullOrWhiteSpace(filepath))
            {
                return string.Empty;
            }

            var dcRootPath = _desktopConnector.GetRootForProject(loadInfo.PermanentId.AccountId, loadInfo.PermanentId.ProjectId);
            // Every occurrence of the workspace path is removed. For example, directory
            // "C:\W\P\Sub" with workspace "C:\W\P" gives "\Sub", which is stored later as "/Sub".
            return filepath.Replace(dcRootPath.WorkspacePath, string.Empty);
        }
    }
}
