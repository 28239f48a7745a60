/*
 * Builds the lists of folders and models that the associated-models browser dialog shows and
 * applies the user's choice back to the add-in state. GetFolderContents reads a Desktop Connector
 * folder and turns each entry into an AssociatedModelDto, and GetSelectedItems does the same for
 * the models already selected. OnOpen stores the picked models as the selection and may move the
 * overview model to one of them. It then closes the dialog and requests an issue reload. Each
 * DTO's account, project and folder path is taken from the active model and from the project root
 * folder of that model.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Autodesk.Bim360.DesktopConnector.Issues;
    using Autodesk.Bim360.Revit.Issues.Addin.Eventing;
    using Autodesk.Bim360.Revit.Issues.Addin.Eventing.LaunchExternalUrl;
    using Autodesk.Bim360.Revit.Issues.Addin.Eventing.ReloadIssues;
    using Autodesk.Bim360.Revit.Issues.Addin.Helpers;
    using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;
    using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision.DTO;
    using Autodesk.Bim360.Revit.Issues.Addin.UI;
    using Autodesk.Bim360.Revit.Issues.Shared.Localization;
    using CefSharp;
    using Microsoft.Extensions.Logging;
    using IPathAdapter = Bim360.Revit.Issues.Addin.Helpers.IPathAdapter;

    public class AssociatedModelsHostObject : DialogHostObject
    {
        private readonly IDesktopConnectorFacade _desktopConnector;
        private readonly IApplicationState _applicationState;
        private readonly IPathAdapter _pathAdapter;
        private readonly IRequestCoordinator _requestCoordinator;
        private readonly IRiaAuthorization _riaAuthorization;
        private readonly ILogger _logger;
        private readonly IRequestHandlerFactory _requestHandlerFactory;

        public AssociatedModelsHostObject(
            Guid id,
            IApplicationState applicationState,
            IDialogLookup dialogLookup,
            IDesktopConnectorFacade desktopConnector,
            IPathAdapter pathAdapter,
            IRequestCoordinator requestCoordinator,
            IRequestHandlerFactory requestHandlerFactory,
            IRiaAuthorization riaAuthorization,
            ILogger logger)
            : base(id, dialogLookup)
        {
            _applicationState = applicationState;
            _desktopConnector = desktopConnector;
            _pathAdapter = pathAdapter;
            _requestCoordinator = requestCoordinator;
            _riaAuthorization = riaAuthorization;
            _logger = logger;
            _requestHandlerFactory = requestHandlerFactory;
        }

        /// <summary>
        /// A null relativePath starts at the project root. Folders come first in the result, then
        /// files that have Forge properties, then files whose workspace path is too long. A
        /// DesktopConnectorFacadeException sends its own message back to the page, and any other
        /// failure sends the localized generic message.
        /// </summary>
        public AssociatedModelResultsDto GetFolderContents(string relativePath)
        {
            try
            {
                var activeModel = _applicationState.ActiveModel;
                var projectRoot = _desktopConnector.GetRootForProject(accountId: activeModel.PermanentId.AccountId, projectId: activeModel.PermanentId.ProjectId);

                if (relativePath == null)
                {
                    relativePath = projectRoot.RelativePath;
                }

                var folderContents = _desktopConnector.GetFolderContents(relativePath);

                // Files are keyed by workspace path, so two entries with the same path make
                // ToDictionary throw, and the general catch turns that into the generic error.
                var fhmItems = folderContents.Where((i) => !i.IsFolder).ToDictionary((i) => i.WorkspacePath);
                // Only paths under 260 characters are sent for the Forge lookup. Paths of 260 or
                // more characters skip it and are reported with the PATH_TOO_LONG error further
                // down.
                var fhmItemsWithLongPath = fhmItems.Keys.Where((k) => k.Length < 260).ToList().AsReadOnly();
                var fhmItemsWithLongPathTooLong = fhmItems.Keys.Where((k) => k.Length >= 260);

                // Only files returned by this lookup are added to the result as models, so a file
                // with no Forge properties is left out of the list.
                var fileForgePropertiesByPaths = _desktopConnector.GetFileForgePropertiesByFilePaths(fhmItemsWithLongPath);

                // Folders have no item id, so they carry the active model's account and project.
                var associatedModels = folderContents.Where((i) => i.IsFolder).Select((i) => new AssociatedModelDto
                {
                    AccountId = activeModel.PermanentId.AccountId,
                    ProjectId = activeModel.PermanentId.ProjectId,
                    Region = activeModel.Region.ToString(),
                    DisplayName = i.Name,
                    FolderPath = ComposeFolderPath(item: i, projectRoot: projectRoot),
                    RelativePath = i.RelativePath,
                    WorkspacePath = i.WorkspacePath,
                    IsFolder = i.IsFolder,
                }).ToList();

                foreach (var fileForgeProperties in fileForgePropertiesByPaths)
                {
                    // The indexer assumes every key returned by the lookup is one of the workspace
                    // paths sent to it. A key not found here would throw and be caught by the
                    // general catch.
                    var fhmItem = fhmItems[fileForgeProperties.Key];
                    var fileForge = fileForgeProperties.Value;

                    // Files carry the hub, project and item ids taken from Forge, but the region
                    // is still that of the active model.
                    associatedModels.Add(new AssociatedModelDto
                    {
                        AccountId = fileForge.ForgeHubId,
                        ProjectId = fileForge.ForgeProjectId,
                        ItemId = fileForge.ForgeItemId,
                        Region = activeModel.Region.ToString(),
                        DisplayName = fhmItem.Name,
                        FolderPath = ComposeFolderPath(fhmItem, projectRoot),
                        RelativePath = fhmItem.RelativePath,
                        WorkspacePath = fhmItem.WorkspacePath,
                        IsFolder = fhmItem.IsFolder,
                    });
                }

                foreach (var item in fhmItemsWithLongPathTooLong)
                {
                    var workspaceItem = fhmItems[item];

                    associatedModels.Add(new AssociatedModelDto
                    {
                        AccountId = activeModel.PermanentId.AccountId,
                        ProjectId = activeModel.PermanentId.ProjectId,
                        Region = activeModel.Region.ToString(),
                        DisplayName = workspaceItem.Name,
                        FolderPath = ComposeFolderPath(workspaceItem, projectRoot),
                        RelativePath = workspaceItem.RelativePath,
                        WorkspacePath = workspaceItem.WorkspacePath,
                        IsFolder = workspaceItem.IsFolder,
                        Error = "PATH_TOO_LONG",
                    });
                }

                _logger.LogInformation($"RIA: {nameof(AssociatedModelsHostObject)}.{nameof(GetFolderContents)}: Completed successfully");

                return new AssociatedModelResultsDto(associatedModels);
            }
            catch (DesktopConnectorFacadeException ex)
            {
                _logger.LogError(ex, $"RIA: {nameof(AssociatedModelsHostObject)}.{nameof(GetFolderContents)}: Error loading project structure from '{relativePath}'");
                return new AssociatedModelResultsDto(ex.Message);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"RIA: {nameof(AssociatedModelsHostObject)}.{nameof(GetFolderContents)}: Error loading project structure from '{relativePath}'");
                return new AssociatedModelResultsDto(AddinResources.AssociatedModelsGenericError);
            }
        }

        public AssociatedModelResultsDto GetSelectedItems()
        {
            // The async work runs on a pool thread while this call blocks until it finishes, so
            // its awaits never need the caller's blocked thread. GetResult rethrows any exception
            // that is not caught inside, as it is.
            return Task.Run(() => GetSelectedItemsAsync()).GetAwaiter().GetResult();
        }

        private async Task<AssociatedModelResultsDto> GetSelectedItemsAsync(CancellationToken cancellationToken = default)
        {
            var areItemsGuids = new List<AssociatedModelDto>();
            var activeModel = _applicationState.ActiveModel;

            // Only DesktopConnectorFacadeException is turned into an error result here. Other
            // exceptions reach the caller of GetSelectedItems.
            try
            {
                var projectRoot = _desktopConnector.GetRootForProject(accountId: activeModel.PermanentId.AccountId, projectId: activeModel.PermanentId.ProjectId);
                var models = await _applicationState.GetSelectedModels(cancellationToken).ConfigureAwait(false);

                foreach (var item in models)
                {
                    // Stored folder paths use forward slashes. They are switched to backslashes
                    // before being joined to the project root's relative and workspace paths with
                    // the file name.
                    var folderPath = item.FolderPath.Replace("/", "\\");

                    areItemsGuids.Add(new AssociatedModelDto
                    {
                        AccountId = item.PermanentId.AccountId,
                        ProjectId = item.PermanentId.ProjectId,
                        ItemId = item.PermanentId.ModelUrn,
                        Region = item.Region,
                        DisplayName = item.FileName,
                        FolderPath = folderPath,
                        RelativePath = _pathAdapter.Combine(projectRoot.RelativePath, folderPath, item.FileName),
                        WorkspacePath = _pathAdapter.Combine(projectRoot.WorkspacePath, folderPath, item.FileName),
                        IsFolder = false,
                    });
                }

                _logger.LogInformation($"RIA: {nameof(AssociatedModelsHostObject)}.{nameof(GetSelectedItems)}: Completed successfully");
                return new AssociatedModelResultsDto(areItemsGuids);
            }
            catch (DesktopConnectorFacadeException ex)
            {
                _logger.LogError(ex, $"RIA: {nameof(AssociatedModelsHostObject)}.{nameof(GetSelectedItems)}: Error loading selected items for '{activeModel.FileName}'");
                return new AssociatedModelResultsDto(ex.Message);
            }
        }

        [ExcludeFromCodeCoverage]
        public void GetToken(IJavascriptCallback callback)
            => _riaAuthorization.GetToken(callback);

        public void OnOpen(AssociatedModelDto[] items)
        {
            Task.Run(() => OnOpenAsync(items)).GetAwaiter().GetResult();
        }

        public bool IsDesktopConnectorAvailable()
        {
            return _desktopConnector.IsDesktopConnectorAvailable();
        }

        public bool IsFedRampEnvironment() => _applicationState.IsFedRampEnvironment();

        /// <summary>
        /// A null or empty url is ignored. Otherwise the url is always opened with sign set to
        /// true.
        /// </summary>
        public void OpenDownloadDesktopConnector(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                this.LaunchBrowser(url, true);
            }
        }

        public void LaunchBrowser(string url, bool sign)
        {
            // The handler comes from the factory and runs right away, with a null argument.
            var request = new LaunchExternalUrlRequest(url, sign);
            var handler = _requestHandlerFactory.Create(request);

            handler.Execute(null);
        }

        private async Task OnOpenAsync(AssociatedModelDto[] items, CancellationToken cancellationToken = default)
        {
            // Each item becomes a PermanentId made from its account, project and item id, which is
            // used as the model URN.
            var selectedModels = items.Select(i => new PermanentId
            {
                AccountId = i.AccountId,
                ProjectId = i.ProjectId,
                ModelUrn = i.ItemId,
            }).ToList();

            _applicationState.SetSelectedModels(selectedModels);

            var overviewModel = await _applicationState.GetOverviewModel(cancellationToken).ConfigureAwait(false);

            // The overview model is kept if any picked item has its URN. Otherwise the first
            // picked item's model, looked up again in the stored selection, becomes the overview.
            // If that lookup finds nothing, the overview model stays as it was. Because of
            // First(), at least one item is expected.
            if (selectedModels.All((pid) => pid.ModelUrn != overviewModel.PermanentId.ModelUrn))
            {
                var possibleModels = await _applicationState.GetSelectedModels(cancellationToken).ConfigureAwait(false);
                var newOverviewModel = possibleModels?.FirstOrDefault(m => m?.PermanentId?.ModelUrn == selectedModels.First().ModelUrn);

                if (newOverviewModel != null)
                {
                    _applicationState.SetOverviewModel(newOverviewModel);
                }
            }

            // The dialog closes only after the selection and overview model are stored, and just
            // before the reload is requested.
            Close();

            _requestCoordinator.Make(new ReloadIssuesRequest());
        }

        private string ComposeFolderPath(IItemFacade item, IItemFacade projectRoot)
        {
            // Every copy of the root path in the workspace path is removed, and then the trailing
            // item name is cut off. For example, root C:\DC\P and item C:\DC\P\Docs\A.rvt named
            // A.rvt give \Docs\A.rvt, which becomes \Docs\.
            var folderPath = item.WorkspacePath.Replace(projectRoot.WorkspacePath, string.Empty);
            return folderPath.EndsWith(item.Name, StringComparison.Ordinal) ? folderPath.Substring(0, folderPath.Length - item.Name.Length) : folderPath;
        }
    }
}
