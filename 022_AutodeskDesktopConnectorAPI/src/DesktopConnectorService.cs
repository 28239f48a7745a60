using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autodesk.DesktopConnector.API.ProxyService;
using Autodesk.DesktopConnector.API.Utils;
using Microsoft.Win32;

namespace Autodesk.DesktopConnector.API
{
    /// <summary>
    /// Provides an interface to communicate with the Desktop Connector service
    /// </summary>
    public sealed class DesktopConnectorService : IDisposable
    {
        private const int MaxPath = 260;
        private readonly ProxyService.DesktopConnectorService _service;
        private readonly ExecutionContext _executionContext;
        private bool _disposed;


        /// <summary>
        /// The name of the process using the API
        /// </summary>
        public string AlternateProcessName
        {
            get { return _service.AlternateProcessName; }
            set { _service.AlternateProcessName = value; }
        }

        /// <summary>
        /// The Process ID of the process using the API
        /// </summary>
        public int? AlternateProcessID
        {
            get { return _service.AlternateProcessId; }
            internal set { _service.AlternateProcessId = value; }
        }

        internal string InternalSource
        {
            get { return _service.InternalSource; }
            set { _service.InternalSource = value; }
        }

        internal DesktopConnectorService(ProxyService.DesktopConnectorService service)
            : this(service, new ExecutionContext()) { }

        /// <summary>
        /// Instantiate a new DesktopConnectorService with the specified execution context
        /// </summary>
        /// <param name="executionContext">ExecutionContext to apply to all web service method calls for this instance</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="executionContext"/> is <see langword="null"/></exception>

        public DesktopConnectorService(ExecutionContext executionContext)
            : this(new ProxyService.DesktopConnectorService(), executionContext) {}

        /// <summary>
        /// Instantiate a new DesktopConnectorService using default execution context
        /// </summary>
        public DesktopConnectorService()
            : this(IntPtr.Zero) {}

        /// <summary>
        /// Instantiate a new DesktopConnectorService with the specified parent window handle
        /// Use this ctor to enable progress bars and user prompts that have the specified handle as a parent
        /// </summary>
        /// <param name="parentWindowHandle">Parent Window handle</param>
        public DesktopConnectorService(IntPtr parentWindowHandle)
            : this(new ExecutionContext(parentWindowHandle)) {}

        private DesktopConnectorService(ProxyService.DesktopConnectorService service, ExecutionContext executionContext)
        {
            Check.IsNotNull(service, nameof(service));
            Check.IsNotNull(executionContext, nameof(executionContext));

            _executionContext = executionContext;
            _service = service;
        }

        /// <summary>
        /// Finds already running desktop connector instance by searching for known lock files (mutexes and named events)
        /// Must be called before the first service method call is made otherwise the method call will not be made against
        /// the desired server
        /// </summary>
        public void Discover()
        {
            _service.Discover();
        }

        /// <summary>
        /// Asynchronously finds already running desktop connector instance by searching for known lock files (mutexes and named events)
        /// Must be called before the first service method call is made otherwise the method call will not be made against
        /// the desired server
        /// </summary>
        /// <returns>Task</returns>
        public async Task DiscoverAsync()
        {
            await _service.DiscoverAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Returns an enumeration of drive instances available on the system
        /// </summary>
        /// <returns>Collection of drive instances</returns>
        public IEnumerable<Drive> GetDrives()
        {
            return DriveUtilities.FromProxy(_service.GetDataSources(_executionContext.ToProxy()));
        }

        /// <summary>
        /// Asynchronously returns an enumeration of drive instances available on the system
        /// </summary>
        /// <returns>A task that represents gets drives operation. The value of the TResult parameter contains an enumeration of drive instances</returns>
        public async Task<IEnumerable<Drive>> GetDrivesAsync()
        {
            return DriveUtilities.FromProxy(await _service.GetDataSourcesAsync(_executionContext.ToProxy()).ConfigureAwait(false));
        }

        /// <summary>
        /// Returns an enumeration of project information for all projects that are available on all drives available on the system
        /// This information is *not* currently available in the UI
        /// The method call may take a long time because it downloads a set of data from Vault if the data is not already available on the system
        /// </summary>
        /// <param name="driveId">An optional parameter that restricts projects to the specified drive Returns all if null.</param>
        /// <returns>ProjectsResponse object that contains an enumeration of project instances and drive instances</returns>
        public ProjectsResponse GetProjects(Guid? driveId = null)
        {
            return ProjectsResponseUtilities.FromProxy(_service.GetProjects(_executionContext.ToProxy(), driveId));
        }

        /// <summary>
        /// Asynchronously returns an enumeration of project information for all projects that are available on all drives available on the system
        /// This information is *not* currently available in the UI
        /// The method call may take a long time because it downloads a set of data from Vault if the data is not already available on the system
        /// </summary>
        /// <param name="driveId">An optional parameter that restricts projects to the specified drive Returns all if null.</param>
        /// <returns>A task that represents the get projects operation. The value of the TResult parameter contains a ProjectsResponse object</returns>
        public async Task<ProjectsResponse> GetProjectsAsync(Guid? driveId = null)
        {
            return ProjectsResponseUtilities.FromProxy(await _service.GetProjectsAsync(_executionContext.ToProxy(), driveId).ConfigureAwait(false));
        }

        /// <summary>
        /// Returns an enumeration of items that are directly under the parent folder
        /// </summary>
        /// <param name="parentFolderId">Item Id for a folder.</param>
        /// <returns>An enumeration of items that are directly under the parent folder</returns>
        /// <exception cref="ArgumentNullException"><paramref name="parentFolderId"/> is <see langword="null"/></exception>
        public IEnumerable<Item> GetFolderContents(ItemId parentFolderId)
        {
            Check.IsNotNull(parentFolderId, nameof(parentFolderId));

            return ItemUtilities.FromProxy(_service.GetChildren(_executionContext.ToProxy(), parentFolderId.ToProxy(), Proxies.ChildOptions.All));
        }

        /// <summary>
        /// Asynchronously returns an enumeration of items that are directly under the parent folder
        /// </summary>
        /// <param name="parentFolderId">Item Id for a folder.</param>
        /// <returns>A task that represents gets folder contents operation. The value of the TResult parameter contains enumeration of items.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="parentFolderId"/> is <see langword="null"/></exception>
        public async Task<IEnumerable<Item>> GetFolderContentsAsync(ItemId parentFolderId)
        {
            Check.IsNotNull(parentFolderId, nameof(parentFolderId));

            return ItemUtilities.FromProxy(await _service.GetChildrenAsync(_executionContext.ToProxy(), parentFolderId.ToProxy(), Proxies.ChildOptions.All).ConfigureAwait(false));
        }

        /// <summary>
        /// Returns an enumeration of folders that are directly under the parent folder
        /// </summary>
        /// <param name="parentFolderId">An item id for a folder.</param>
        /// <returns>An enumeration of folders that are directly under the parent folder</returns>
        /// <exception cref="ArgumentNullException"><paramref name="parentFolderId"/> is <see langword="null"/></exception>
        public IEnumerable<Item> GetChildFolders(ItemId parentFolderId)
        {
            Check.IsNotNull(parentFolderId, nameof(parentFolderId));

            return ItemUtilities.FromProxy(_service.GetChildren(_executionContext.ToProxy(), parentFolderId.ToProxy(), Proxies.ChildOptions.ContainersOnly));
        }

        /// <summary>
        /// Asynchronously returns an enumeration of folders that are directly under the parent folder
        /// </summary>
        /// <param name="parentFolderId">Item Id for a folder.</param>
        /// <returns>A task that represents gets child folders operation. The value of the TResult parameter contains enumeration of folders. </returns>
        /// <exception cref="ArgumentNullException"><paramref name="parentFolderId"/> is <see langword="null"/></exception>
        public async Task<IEnumerable<Item>> GetChildFoldersAsync(ItemId parentFolderId)
        {
            Check.IsNotNull(parentFolderId, nameof(parentFolderId));

            return ItemUtilities.FromProxy(await _service.GetChildrenAsync(_executionContext.ToProxy(), parentFolderId.ToProxy(), Proxies.ChildOptions.ContainersOnly).ConfigureAwait(false));
        }

        /// <summary>
        /// Given a drive gets all the property definitions currently
        /// available for that drive
        /// </summary>
        /// <param name="driveId">Drive id.</param>
        /// <returns>An enumeration of property definitions for a given drive.</returns>
        public IEnumerable<PropertyDefinition> GetPropertyDefinitions(Guid driveId)
        {
            return PropertyDefinitionUtilities.FromProxy(_service.GetAvailablePropertyDefinitions(_executionContext.ToProxy(), driveId));
        }

        /// <summary>
        /// Given a drive gets all the property definitions currently
        /// available for that drive
        /// </summary>
        /// <param name="driveId">Drive id.</param>
        /// <returns>A task that represents get property definitions operation. The value of the TResult parameter contains an enumeration of property definitions for a given drive</returns>
        public async Task<IEnumerable<PropertyDefinition>> GetPropertyDefinitionsAsync(Guid driveId)
        {
            return PropertyDefinitionUtilities.FromProxy(await _service.GetAvailablePropertyDefinitionsAsync(_executionContext.ToProxy(), driveId).ConfigureAwait(false));
        }

        /// <summary>
        /// Given an enumeration of full workspace paths to files or folders, this method returns an enumeration of drive item and workspace mapping
        /// if the corresponding full path exists within a workspace. The drive item is null if no corresponding drive item was found.
        /// The order of the returned enumeration will match the order of the full paths.
        /// </summary>
        /// <param name="fullPathToWorkspaceItems">Collection of workspace paths to file or folder paths</param>
        /// <returns>Enumeration of workspace and drive path mappings. If no corresponding drive path is found then the drive path is null</returns>
        public IEnumerable<WorkspacePathToItemResult> GetItemsByWorkspacePaths(IEnumerable<string> fullPathToWorkspaceItems)
        {
            Check.IsNotNull(fullPathToWorkspaceItems, nameof(fullPathToWorkspaceItems));

            return !fullPathToWorkspaceItems.Any()
                ? Enumerable.Empty<WorkspacePathToItemResult>()
                : ResultUtilities.FromProxy(_service.GetItemsByWorkspacePaths(_executionContext.ToProxy(), fullPathToWorkspaceItems.ToArray()));
        }

        /// <summary>
        /// Given an enumeration of full workspace paths to files or folders, this method returns an enumeration of drive item and workspace mapping
        /// if the corresponding full path exists within a workspace. The drive item is null if no corresponding drive item was found.
        /// The order of the returned enumeration will match the order of the full paths.
        /// </summary>
        /// <param name="fullPathToWorkspaceItems">Collection of workspace paths to file or folder paths</param>
        /// <returns>A task that represents get items by workspace paths operation. The value of the TResult parameter contains enumeration of workspace and drive path mappings</returns>
        public async Task<IEnumerable<WorkspacePathToItemResult>> GetItemsByWorkspacePathsAsync(IEnumerable<string> fullPathToWorkspaceItems)
        {
            Check.IsNotNull(fullPathToWorkspaceItems, nameof(fullPathToWorkspaceItems));

            return !fullPathToWorkspaceItems.Any()
                ? Enumerable.Empty<WorkspacePathToItemResult>()
                : ResultUtilities.FromProxy(await _service.GetItemsByWorkspacePathsAsync(_executionContext.ToProxy(), fullPathToWorkspaceItems.ToArray()).ConfigureAwait(false));
        }

        /// <summary>
        /// Given an enumeration of full permanent ids to files or folders, this method returns an enumeration of drive items.
        /// The order of the returned enumeration will match the order of the permanent ids.
        /// </summary>
        /// <param name="permanentIds">Collection of permanent ids to file or folder paths</param>
        /// <returns>Enumeration of permanent id and drive items. If no corresponding drive path is found then the drive item is null</returns>
        public IEnumerable<PermanentIdToItemResult> GetItemsByPermanentIds(IEnumerable<string> permanentIds)
        {
            Check.IsNotNull(permanentIds, nameof(permanentIds));

            return !permanentIds.Any()
                ? Enumerable.Empty<PermanentIdToItemResult>()
                : ResultUtilities.FromProxy(_service.GetItemsByPermanentIds(_executionContext.ToProxy(), permanentIds.ToArray()));
        }

        /// <summary>
        /// Given an enumeration of full permanent ids to files or folders, this method returns an enumeration of drive items.
        /// The order of the returned enumeration will match the order of the permanent ids.
        /// </summary>
        /// <param name="permanentIds">Collection of permanent ids to file or folder paths</param>
        /// <returns>A task that represents get items by permanent ids operation. The value of the TResult parameter contains enumeration of permanent Id and drive items.</returns>
        public async Task<IEnumerable<PermanentIdToItemResult>> GetItemsByPermanentIdsAsync(IEnumerable<string> permanentIds)
        {
            Check.IsNotNull(permanentIds, nameof(permanentIds));

            return !permanentIds.Any()
                ? Enumerable.Empty<PermanentIdToItemResult>()
                : ResultUtilities.FromProxy(await _service.GetItemsByPermanentIdsAsync(_executionContext.ToProxy(), permanentIds.ToArray()).ConfigureAwait(false));
        }

        /// <summary>
        /// Given an enumeration of relative project paths, this method returns an enumeration of corresponding drive items.
        /// If a corresponding drive item is not found a drive item is returned with ItemId.null
        /// The order of the returned enumeration will match the order of the relative paths.
        /// </summary>
        /// <param name="driveId">Drive to search for the specified relative paths</param>
        /// <param name="relativePaths">Collection of relative paths to file or folder paths. Relative paths must be in the form of /folder/file or /folder</param>
        /// <returns>Enumeration of drive item and relative path mappings. If no corresponding drive path is found then the drive path is null.</returns>
        public IEnumerable<Item> GetItemsByRelativePaths(Guid driveId, IEnumerable<string> relativePaths)
        {
            Check.IsNotNull(relativePaths, nameof(relativePaths));

            return !relativePaths.Any()
               ? Enumerable.Empty<Item>()
               : ItemUtilities.FromProxy(_service.GetItemsByPaths(_executionContext.ToProxy(), driveId, relativePaths.ToArray()));
        }

        /// <summary>
        /// Given an enumeration of relative project paths, this method returns an enumeration of corresponding drive items.
        /// If a corresponding drive item is not found a drive item is returned with ItemId.null
        /// The order of the returned enumeration will match the order of the relative paths.
        /// </summary>
        /// <param name="driveId">Drive to search for the specified relative paths</param>
        /// <param name="relativePaths">Collection of relative paths to file or folder paths. Relative paths must be in the form of /folder/file or /folder</param>
        /// <returns>
        /// A task that represents get items by relative paths operation.
        /// The value of the TResult parameter contains enumeration of drive item and relative path mappings.
        /// </returns>
        public async Task<IEnumerable<Item>> GetItemsByRelativePathsAsync(Guid driveId, IEnumerable<string> relativePaths)
        {
            Check.IsNotNull(relativePaths, nameof(relativePaths));

            return !relativePaths.Any()
                ? Enumerable.Empty<Item>()
                : ItemUtilities.FromProxy(await _service.GetItemsByPathsAsync(_executionContext.ToProxy(), driveId, relativePaths.ToArray()).ConfigureAwait(false));
        }

        /// <summary>
        /// Given an enumeration of ItemId's, this method will return a collection of ItemIdToPermanentIdResult
        /// </summary>
        /// <param name="itemIds"> An array of ItemId's with the requested object id strings</param>
        /// <returns> An array of ItemIdToPermanentIdResult with one PermanentIdResult for each corresponding ItemId</returns>
        public IEnumerable<ItemIdToPermanentIdResult> GetPermanentIds(IEnumerable<ItemId> itemIds)
        {
            Check.IsNotNull(itemIds, nameof(itemIds));

            return !itemIds.Any()
                ? Enumerable.Empty<ItemIdToPermanentIdResult>()
                : ResultUtilities.FromProxy(_service.GetPermanentIds(_executionContext.ToProxy(), itemIds.Select(i => i.ToProxy()).ToArray()));
        }

        /// <summary>
        /// Given an enumeration of ItemId's, this method will return a collection of ItemIdToPermanentIdResult
        /// </summary>
        /// <param name="itemIds">A collection of ItemId's with the requested object id strings</param>
        /// <returns>
        /// A task that represents get permanent Ids operation.
        /// The value of the TResult parameter contains enumeration of ItemIdToPermanentIdResult with one PermanentIdResult for each corresponding ItemId
        /// </returns>
        public async Task<IEnumerable<ItemIdToPermanentIdResult>> GetPermanentIdsAsync(IEnumerable<ItemId> itemIds)
        {
            Check.IsNotNull(itemIds, nameof(itemIds));

            return !itemIds.Any()
                ? Enumerable.Empty<ItemIdToPermanentIdResult>()
                : ResultUtilities.FromProxy(await _service.GetPermanentIdsAsync(_executionContext.ToProxy(), itemIds.Select(i => i.ToProxy()).ToArray()).ConfigureAwait(false));
        }

        /// <summary>
        /// Given an enumeration of server ids to drive items, this method will return a collection of IdToItemResult
        /// </summary>
        /// <param name="driveId">Id of the drive where the serverIds exist</param>
        /// <param name="serverIds">Collection of server Ids</param>
        /// <returns>
        /// An array of ServerIdToItemResult with one ServerItemResult for each corresponding server Id.
        /// If a matching item is not found for a given server Id, the ItemId will be null
        /// </returns>
        public IEnumerable<ServerIdToItemResult> GetItemsByServerId(Guid driveId, IEnumerable<ServerId> serverIds)
        {
            Check.IsNotNull(serverIds, nameof(serverIds));

            return !serverIds.Any()
                ? Enumerable.Empty<ServerIdToItemResult>()
                : ResultUtilities.FromProxy(_service.GetItemsByServerId(_executionContext.ToProxy(), driveId, serverIds.Select(i => i.ToProxy()).ToArray()));
        }

        /// <summary>
        /// Given an enumeration of server ids to drive items, this method will return a collection of IdToItemResult
        /// </summary>
        /// <param name="driveId">Id of the drive where the serverIds exist</param>
        /// <param name="serverIds">Collection of server Ids</param>
        /// <returns>
        /// A task that represents get items by server IDs operation.
        /// The value of the TResult parameter contains enumeration of ServerIdToItemResult with one ServerItemResult for each corresponding server Id.
        /// If a matching item is not found for a given server Id, the ItemId will be null
        /// </returns>
        public async Task<IEnumerable<ServerIdToItemResult>> GetItemsByServerIdAsync(Guid driveId, IEnumerable<ServerId> serverIds)
        {
            Check.IsNotNull(serverIds, nameof(serverIds));

            return !serverIds.Any()
                ? Enumerable.Empty<ServerIdToItemResult>()
                : ResultUtilities.FromProxy(await _service.GetItemsByServerIdAsync(_executionContext.ToProxy(), driveId, serverIds.Select(i => i.ToProxy()).ToArray()).ConfigureAwait(false));
        }

        /// <summary>
        ///  Given an enumeration of full forge ids to files or folders, this method returns an enumeration of drive item and forge mappings
        /// if the corresponding full path exists within a mapped drive.
        /// The order of the returned enumeration will match the order of the full paths.
        /// NOTE: the list re-maps the incoming model urns to the corresponding model guids whereas the prior list did not. This should not
        /// matter since this is the first public release of this API and similar changes can be made in the SDK.
        /// </summary>
        /// <param name="driveId">Drive on which the forge IDs exist</param>
        /// <param name="forgeIds">Collection of forge IDs</param>
        /// <returns>Enumeration of ForgeIdToItemResult</returns>
        public IEnumerable<ForgeIdToItemResult> GetItemsByForgeId(Guid driveId, IEnumerable<ForgeId> forgeIds)
        {
            Check.IsNotNull(forgeIds, nameof(forgeIds));

            return !forgeIds.Any()
                ? Enumerable.Empty<ForgeIdToItemResult>()
                : ResultUtilities.FromProxy(_service.GetItemsByForgeId(_executionContext.ToProxy(), driveId, forgeIds.Select(id => id.ToProxy()).ToArray()));
        }

        /// <summary>
        /// Async Given an enumeration of full forge ids to files or folders, this method returns an enumeration of drive item and forge mappings
        /// if the corresponding full path exists within a mapped drive.
        /// The order of the returned enumeration will match the order of the full paths.
        /// NOTE: the list re-maps the incoming model urns to the corresponding model guids whereas the prior list did not. This should not
        /// matter since this is the first public release of this API and similar changes can be made in the SDK.
        /// </summary>
        /// <param name="driveId">Drive on which the forge IDs exist</param>
        /// <param name="forgeIds">Collection of forge IDs</param>
        /// <returns>
        /// A task that represents get items by forge IDs operation.
        /// The value of the TResult parameter contains enumeration of ForgeIdToItemResult.
        /// </returns>
        public async Task<IEnumerable<ForgeIdToItemResult>> GetItemsByForgeIdAsync(Guid driveId, IEnumerable<ForgeId> forgeIds)
        {
            Check.IsNotNull(forgeIds, nameof(forgeIds));

            return !forgeIds.Any()
                ? Enumerable.Empty<ForgeIdToItemResult>()
                : ResultUtilities.FromProxy(await _service.GetItemsByForgeIdAsync(_executionContext.ToProxy(), driveId, forgeIds.Select(id => id.ToProxy()).ToArray()).ConfigureAwait(false));
        }

        /// <summary>
        /// Executes the specified command in the given command context
        /// </summary>
        /// <param name="command">Command to execute, as retrieved from GetCommands.</param>
        /// <param name="commandContext">Command context provided by the operating system.</param>
        /// <returns>Result of the command execution.</returns>
        public CommandResult ExecuteCommand(Command command, CommandContext commandContext)
        {
            Check.IsNotNull(command, nameof(command));
            Check.IsNotNull(commandContext, nameof(commandContext));

            return CommandResultUtilities.FromProxy(_service.ExecuteCommand(_executionContext.ToProxy(), command.ToProxy(), commandContext.ToProxy())) ??
                CreateSuccessCommandResult();
        }

        /// <summary>
        /// Executes the specified command in the given command context
        /// </summary>
        /// <param name="command">Command to execute, as retrieved from GetCommands.</param>
        /// <param name="commandContext">Command context provided by the operating system.</param>
        /// <returns>
        /// A task that represents the execute command operation.
        /// The value of the TResult parameter contains the result of the command execution.
        /// </returns>
        public async Task<CommandResult> ExecuteCommandAsync(Command command, CommandContext commandContext)
        {
            Check.IsNotNull(command, nameof(command));
            Check.IsNotNull(commandContext, nameof(commandContext));

            return CommandResultUtilities.FromProxy(await _service.ExecuteCommandAsync(_executionContext.ToProxy(), command.ToProxy(), commandContext.ToProxy()).ConfigureAwait(false)) ??
                CreateSuccessCommandResult();
        }

        /// <summary>
        /// Given an ItemId for a container an enumeration of command instances that are available on that item
        /// combined with DataSource behavior configuration commands are returned
        /// </summary>
        /// <param name="commandContext">Command context provided by the operating system.</param>
        /// <returns>Enumeration of commands executable in context.</returns>
        public IEnumerable<Command> GetCommands(CommandContext commandContext)
        {
            Check.IsNotNull(commandContext, nameof(commandContext));

            return CommandUtilities.FromProxy(_service.GetCommands(_executionContext.ToProxy(), commandContext.ToProxy()));
        }

        /// <summary>
        /// Given an ItemId for a container an enumeration of command instances that are available on that item
        /// combined with DataSource behavior configuration commands are returned
        /// </summary>
        /// <param name="commandContext">Command context provided by the operating system.</param>
        /// <returns>
        /// A task that represents the Get commands operation.
        /// The value of the TResult parameter contains an enumeration of commands executable in context.
        /// </returns>
        public async Task<IEnumerable<Command>> GetCommandsAsync(CommandContext commandContext)
        {
            Check.IsNotNull(commandContext, nameof(commandContext));

            return CommandUtilities.FromProxy(await _service.GetCommandsAsync(_executionContext.ToProxy(), commandContext.ToProxy()).ConfigureAwait(false));
        }

        /// <summary>
        /// Given an ItemId for a container and a list of full path to files that will be added (as children of the container) to the desktop connector service and drive
        /// this method calls the desktop connector service to see if adding the files to the drive is available and if so adds the files to the drive.
        /// </summary>
        /// <param name="parentFolderId">Id for folder where files will be added</param>
        /// <param name="fullPathsOfFilesToAdd">Collection of path lists that will be added</param>
        /// <returns>Result of the attempt to add files to a drive.</returns>
        public CommandResult AddFiles(ItemId parentFolderId, IEnumerable<string> fullPathsOfFilesToAdd)
        {
            Check.IsNotNull(parentFolderId, nameof(parentFolderId));
            Check.IsNotNull(fullPathsOfFilesToAdd, nameof(fullPathsOfFilesToAdd));

            if (!fullPathsOfFilesToAdd.Any())
            {
                return CreateSuccessCommandResult();
            }

            Proxies.ClipboardDataObject clipboardData = new Proxies.ClipboardDataObject(fullPathsOfFilesToAdd, null);
            return CommandResultUtilities.FromProxy(_service.DropFilesOnContainer(_executionContext.ToProxy(), Proxies.DropEffect.Copy, clipboardData, parentFolderId.ToProxy())) ??
                CreateSuccessCommandResult();
        }

        /// <summary>
        /// Given an ItemId for a container and a list of full path to files that will be added (as children of the container) to the desktop connector service and drive
        /// this method calls the desktop connector service to see if adding the files to the drive is available and if so adds the files to the drive.
        /// </summary>
        /// <param name="parentFolderId">Id for folder where files will be added</param>
        /// <param name="fullPathsOfFilesToAdd">Collection of path lists that will be added</param>
        /// <returns>AsyncA task that represents add files operation. The value of the TResult parameter contains result of the attempt to add files to a drive.</returns>
        public async Task<CommandResult> AddFilesAsync(ItemId parentFolderId, IEnumerable<string> fullPathsOfFilesToAdd)
        {
            Check.IsNotNull(parentFolderId, nameof(parentFolderId));
            Check.IsNotNull(fullPathsOfFilesToAdd, nameof(fullPathsOfFilesToAdd));

            if (!fullPathsOfFilesToAdd.Any())
            {
                return CreateSuccessCommandResult();
            }

            Proxies.ClipboardDataObject clipboardData = new Proxies.ClipboardDataObject(fullPathsOfFilesToAdd, null);
            return CommandResultUtilities.FromProxy(await _service.DropFilesOnContainerAsync(_executionContext.ToProxy(), Proxies.DropEffect.Copy, clipboardData, parentFolderId.ToProxy()).ConfigureAwait(false)) ??
                CreateSuccessCommandResult();
        }

        /// <summary>
        /// Given an ItemId for a container and a list of full path to files that will be added (as children of the container) to the desktop connector service and drive
        /// this method calls the desktop connector service to see if adding the files to the drive is available and if so adds the files to the desktop connector service and drive
        /// </summary>
        /// <param name="parentFolderId">Id for folder where files will be added</param>
        /// <param name="fullPathsOfFilesToAdd">Collection of path lists that will be added</param>
        /// <returns>Whether or not files can be added to a folder.</returns>
        public bool CanAddFiles(ItemId parentFolderId, IEnumerable<string> fullPathsOfFilesToAdd)
        {
            Check.IsNotNull(parentFolderId, nameof(parentFolderId));
            Check.IsNotNull(fullPathsOfFilesToAdd, nameof(fullPathsOfFilesToAdd));

            if (!fullPathsOfFilesToAdd.Any())
            {
                return true;
            }

            Proxies.ClipboardDataObject clipboardData = new Proxies.ClipboardDataObject(fullPathsOfFilesToAdd, null);
            return _service.CanDropFilesOnContainer(_executionContext.ToProxy(), Proxies.DropEffect.Copy, clipboardData, parentFolderId.ToProxy()) == Proxies.DropEffect.Copy;
        }

        /// <summary>
        /// Given an ItemId for a container and a list of full path to files that will be added (as children of the container) to the desktop connector service and drive
        /// this method calls the desktop connector service to see if adding the files to the drive is available and if so adds the files to the desktop connector service and drive
        /// </summary>
        /// <param name="parentFolderId">Id for folder where files will be added</param>
        /// <param name="fullPathsOfFilesToAdd">Collection of path lists that will be added</param>
        /// <returns>
        /// A task that represents can add files operation.
        /// The value of the TResult parameter represents whether or not files can be added to a folder.
        /// </returns>
        public async Task<bool> CanAddFilesAsync(ItemId parentFolderId, IEnumerable<string> fullPathsOfFilesToAdd)
        {
            Check.IsNotNull(parentFolderId, nameof(parentFolderId));
            Check.IsNotNull(fullPathsOfFilesToAdd, nameof(fullPathsOfFilesToAdd));

            if (!fullPathsOfFilesToAdd.Any())
            {
                return true;
            }

            Proxies.ClipboardDataObject clipboardData = new Proxies.ClipboardDataObject(fullPathsOfFilesToAdd, null);
            return await _service.CanDropFilesOnContainerAsync(_executionContext.ToProxy(), Proxies.DropEffect.Copy, clipboardData, parentFolderId.ToProxy()).ConfigureAwait(false) == Proxies.DropEffect.Copy;
        }

        /// <summary>
        /// Call this if any file that was previously opened with OpenInfo that included a
        /// processId gets closed
        /// Once a process is marked as closed there's no methods other than GetState that
        /// can be called to get information about that file...GetState will not throw an exception
        /// </summary>
        /// <param name="processId">Process id specified in OpenInfo when file was first opened that has closed file having path <paramref name="fullPathOfClosedFile"/>.</param>
        /// <param name="fullPathOfClosedFile">Full path to file that has been closed.</param>
        public void FileClosedWithinRunningProcess(int processId, string fullPathOfClosedFile)
        {
            Check.IsNotNullOrWhitespace(fullPathOfClosedFile, nameof(fullPathOfClosedFile));
            _service.FileClosedWithinRunningProcess(_executionContext.ToProxy(), processId, fullPathOfClosedFile);
        }

        /// <summary>
        /// Async version of FileClosedWithinRunningProcess.
        /// Call this if any file that was previously opened with OpenInfo that included a
        /// processId gets closed
        /// Once a process is marked as closed there's no methods other than GetState that
        /// can be called to get information about that file...GetState will not throw an exception
        /// </summary>
        /// <param name="processId">Process id specified in OpenInfo when file was first opened that has closed file having path <paramref name="fullPathOfClosedFile"/>.</param>
        /// <param name="fullPathOfClosedFile">Full path to file that has been closed.</param>
        /// <returns>Task</returns>
        public async Task FileClosedWithinRunningProcessAsync(int processId, string fullPathOfClosedFile)
        {
            Check.IsNotNullOrWhitespace(fullPathOfClosedFile, nameof(fullPathOfClosedFile));
            await _service.FileClosedWithinRunningProcessAsync(_executionContext.ToProxy(), processId, fullPathOfClosedFile).ConfigureAwait(false);
        }

        /// <summary>
        /// Given an enumeration of specified item id's get a corresponding map of ItemIdToPropertiesStatusResults that
        /// represent values of the requested property definitions.
        /// If a requested property is not present on the target item the property will not be returned in the collection.
        /// </summary>
        /// <param name="itemIds">Enumeration of ItemId's that represent items on which properties will be queried.</param>
        /// <param name="propertyDefinitionIds">Enumeration of property definition identifier for which values will be retrieved.</param>
        /// <returns>PropertyValues instance containing key value pairs indexed by ItemID.</returns>
        public PropertyValues GetProperties(IEnumerable<ItemId> itemIds, IEnumerable<string> propertyDefinitionIds)
        {
            Check.IsNotNull(itemIds, nameof(itemIds));
            Check.IsNotNull(propertyDefinitionIds, nameof(propertyDefinitionIds));

            if (!itemIds.Any())
            {
                return CreatePropertyValues();
            }

            return PropertyValuesUtilities.FromProxy(_service.GetProperties(
                _executionContext.ToProxy(),
                itemIds.Select(i => i.ToProxy()).ToArray(),
                propertyDefinitionIds.ToArray(),
                new Proxies.PropertySettings())) ?? CreatePropertyValues();
        }

        /// <summary>
        /// Given an enumeration of specified item id's get a corresponding map of ItemIdToPropertiesStatusResults that
        /// represent values of the requested property definitions.
        /// If a requested property is not present on the target item the property will not be returned in the collection.
        /// </summary>
        /// <param name="itemIds">Enumeration of ItemId's that represent items on which properties will be queried.</param>
        /// <param name="propertyDefinitionIds">Enumeration of property definition identifier for which values will be retrieved.</param>
        /// <returns>
        /// A task that represents get properties operation.
        /// The value of the TResult parameter contains PropertyValues instance containing key value pairs indexed by ItemID.
        /// </returns>
        public async Task<PropertyValues> GetPropertiesAsync(IEnumerable<ItemId> itemIds, IEnumerable<string> propertyDefinitionIds)
        {
            Check.IsNotNull(itemIds, nameof(itemIds));
            Check.IsNotNull(propertyDefinitionIds, nameof(propertyDefinitionIds));

            if (!itemIds.Any())
            {
                return CreatePropertyValues();
            }

            return PropertyValuesUtilities.FromProxy(await _service.GetPropertiesAsync(
                _executionContext.ToProxy(),
                itemIds.Select(i => i.ToProxy()).ToArray(),
                propertyDefinitionIds.ToArray(),
                new Proxies.PropertySettings()).ConfigureAwait(false)) ?? CreatePropertyValues();
        }

        private static PropertyValues CreatePropertyValues()
        {
            return new PropertyValues(new Proxies.PropertyValues());
        }

        /// <summary>
        /// Queues a sync for the specified items, this call does not wait for the queued sync to complete
        /// </summary>
        /// <param name="itemIds">Item ids for specified items.</param>
        public void SyncOnNextOpen(IEnumerable<ItemId> itemIds)
        {
            Check.IsNotNull(itemIds, nameof(itemIds));

            if (!itemIds.Any())
            {
                return;
            }

            _service.SyncOnNextOpen(_executionContext.ToProxy(), itemIds.Select(i => i.ToProxy()).ToArray());
        }

        /// <summary>
        /// Async version.
        /// Queues a sync for the specified items, this call does not wait for the queued sync to complete
        /// </summary>
        /// <param name="itemIds">Item ids for specified items.</param>
        /// <returns>Task</returns>
        public async Task SyncOnNextOpenAsync(IEnumerable<ItemId> itemIds)
        {
            Check.IsNotNull(itemIds, nameof(itemIds));

            if (!itemIds.Any())
            {
                return;
            }

            await _service.SyncOnNextOpenAsync(_executionContext.ToProxy(), itemIds.Select(i => i.ToProxy()).ToArray()).ConfigureAwait(false);
        }

        /// <summary>
        /// Given an enumeration of ItemId's, attempt to resync those items from their server counterparts and wait on a result
        /// </summary>
        /// <param name="itemIds">Item ids for specified items.</param>
        /// <returns>Result of sync</returns>
        public CommandResult SyncFiles(IEnumerable<ItemId> itemIds)
        {
            Check.IsNotNull(itemIds, nameof(itemIds));

            if (!itemIds.Any())
            {
                return CreateSuccessCommandResult();
            }

            return CommandResultUtilities.FromProxy(_service.SyncFiles(_executionContext.ToProxy(), itemIds.Select(i => i.ToProxy()).ToArray())) ??
                CreateSuccessCommandResult();
        }

        /// <summary>
        /// Given an enumeration of ItemId's, attempt to resync those items from their server counterpart and wait on a result
        /// </summary>
        /// <param name="itemIds">Item ids for specified items.</param>
        /// <returns>A task that represents sync files operation. The value of the TResult parameter is the result of the sync.</returns>
        public async Task<CommandResult> SyncFilesAsync(IEnumerable<ItemId> itemIds)
        {
            Check.IsNotNull(itemIds, nameof(itemIds));

            if (!itemIds.Any())
            {
                return CreateSuccessCommandResult();
            }

            return CommandResultUtilities.FromProxy(await _service.SyncFilesAsync(_executionContext.ToProxy(), itemIds.Select(i => i.ToProxy()).ToArray()).ConfigureAwait(false)) ??
                CreateSuccessCommandResult();
        }

        /// <summary>
        /// Given an enumeration of ItemId's, attempt to download a file's
        /// content from the server even if the file exists on the local machine.
        /// </summary>
        /// <param name="itemIds">Item ids for specified items.</param>
        /// <returns>Result of download</returns>
        public CommandResult Download(IEnumerable<ItemId> itemIds)
        {
            Check.IsNotNull(itemIds, nameof(itemIds));

            if (!itemIds.Any())
            {
                return CreateSuccessCommandResult();
            }

            Proxies.ExecutionContext context = _executionContext.ToProxy();
            Proxies.ItemId[] ids = itemIds.Select(i => i.ToProxy()).ToArray();
            return CommandResultUtilities.FromProxy(_service.Download(context, ids)) ?? CreateSuccessCommandResult();
        }

        /// <summary>
        /// Given an enumeration of ItemId's, attempt to download a file's
        /// content from the server even if the file exists on the local machine.
        /// </summary>
        /// <param name="itemIds">Item ids for specified items.</param>
        /// <returns>A task that represents download operation. The value of the TResult parameter is the result of the download.</returns>
        public async Task<CommandResult> DownloadAsync(IEnumerable<ItemId> itemIds)
        {
            Check.IsNotNull(itemIds, nameof(itemIds));

            if (!itemIds.Any())
            {
                return CreateSuccessCommandResult();
            }

            Proxies.ExecutionContext context = _executionContext.ToProxy();
            Proxies.ItemId[] ids = itemIds.Select(i => i.ToProxy()).ToArray();
            return CommandResultUtilities.FromProxy(await _service.DownloadAsync(context, ids).ConfigureAwait(false)) ?? CreateSuccessCommandResult();
        }

        /// <summary>
        /// Given an enumeration of translation items, obtain an enumeration of translation results that denote
        /// whether proper permissions are in place to perform the requested translation operation.
        /// </summary>
        /// <param name="itemsToTranslate">Collection of translation items that contain item ids and the type of the translation being requested.</param>
        /// <returns>Collection with the location and the upload status of the item</returns>
        public IEnumerable<TranslationResult> TranslateItem(IEnumerable<TranslationItem> itemsToTranslate)
        {
            Check.IsNotNull(itemsToTranslate, nameof(itemsToTranslate));

            if (!itemsToTranslate.Any())
            {
                return Enumerable.Empty<TranslationResult>();
            }

            return TranslationResultUtilities.FromProxy(_service.TranslateItem(_executionContext.ToProxy(), itemsToTranslate.Select(i => i.ToProxy()).ToArray()));
        }

        /// <summary>
        /// Given an enumeration of translation items, obtain an enumeration of translation results that denote
        /// whether proper permissions are in place to perform the requested translation operation.
        /// </summary>
        /// <param name="itemsToTranslate">Collection of translation items that contain item ids and the type of the translation being requested.</param>
        /// <returns>
        /// A task that represents translate item operation.
        /// The value of the TResult parameter contains enumeration with the location and the upload status of the item.
        /// </returns>
        public async Task<IEnumerable<TranslationResult>> TranslateItemAsync(IEnumerable<TranslationItem> itemsToTranslate)
        {
            Check.IsNotNull(itemsToTranslate, nameof(itemsToTranslate));

            if (!itemsToTranslate.Any())
            {
                return Enumerable.Empty<TranslationResult>();
            }

            return TranslationResultUtilities.FromProxy(await _service.TranslateItemAsync(_executionContext.ToProxy(), itemsToTranslate.Select(i => i.ToProxy()).ToArray()).ConfigureAwait(false));
        }

        /// <summary>
        /// Call this method to lock a file.
        /// </summary>
        /// <param name="itemId">Item id to lock</param>
        /// <returns>Result of lock</returns>
        public LockResponse LockFile(ItemId itemId)
        {
            Check.IsNotNull(itemId, nameof(itemId));

            return LockResponseUtilities.FromProxy(_service.LockFile(_executionContext.ToProxy(), itemId.ToProxy()));
        }

        /// <summary>
        /// Call this method to lock a file.
        /// </summary>
        /// <param name="itemId">Item id to lock</param>
        /// <returns>A task that represents lock file operation. The value of the TResult parameter is the result of lock.</returns>
        public async Task<LockResponse> LockFileAsync(ItemId itemId)
        {
            Check.IsNotNull(itemId, nameof(itemId));

            return LockResponseUtilities.FromProxy(await _service.LockFileAsync(_executionContext.ToProxy(), itemId.ToProxy()).ConfigureAwait(false));
        }

        /// <summary>
        /// Call this method to synchronize and lock a file if no actions are pending. If any action is pending, the result will indicate that an action is pending.
        /// </summary>
        /// <param name="itemId">Item id to lock</param>
        /// <returns>Result of lock</returns>
        public LockResponse LockIfNoActionsPending(ItemId itemId)
        {
            Check.IsNotNull(itemId, nameof(itemId));

            return LockResponseUtilities.FromProxy(_service.LockIfNoActionsPending(_executionContext.ToProxy(), itemId.ToProxy()));
        }

        /// <summary>
        /// Call this method to synchronize and lock a file if no actions are pending. If any action is pending, the result will indicate that an action is pending.
        /// </summary>
        /// <param name="itemId">Item id to lock</param>
        /// <returns>A task that represents lock if no actions pending operation. The value of the TResult parameter is the result of lock.</returns>
        public async Task<LockResponse> LockIfNoActionsPendingAsync(ItemId itemId)
        {
            Check.IsNotNull(itemId, nameof(itemId));

            return LockResponseUtilities.FromProxy(await _service.LockIfNoActionsPendingAsync(_executionContext.ToProxy(), itemId.ToProxy()).ConfigureAwait(false));
        }

        /// <summary>
        /// Call this method to unlock a file.
        /// </summary>
        /// <param name="itemId">Item id to unlock</param>
        /// <returns>Result of unlock</returns>
        public LockResponse UnlockFile(ItemId itemId)
        {
            Check.IsNotNull(itemId, nameof(itemId));

            return LockResponseUtilities.FromProxy(_service.UnlockFile(_executionContext.ToProxy(), itemId.ToProxy()));
        }

        /// <summary>
        /// Call this method to unlock a file.
        /// </summary>
        /// <param name="itemId">Item id to unlock</param>
        /// <returns>AsyncA task that represents unlock file operation. The value of the TResult parameter contains result of unlock.</returns>
        public async Task<LockResponse> UnlockFileAsync(ItemId itemId)
        {
            Check.IsNotNull(itemId, nameof(itemId));

            return LockResponseUtilities.FromProxy(await _service.UnlockFileAsync(_executionContext.ToProxy(), itemId.ToProxy()).ConfigureAwait(false));
        }

        /// <summary>
        /// Call this method to synchronize and unlock a file if no actions are pending. If any action is pending, the result will indicate that an action is pending.
        /// </summary>
        /// <param name="itemId">Item id to unlock</param>
        /// <returns>Result of unlock</returns>
        public LockResponse UnlockIfNoActionsPending(ItemId itemId)
        {
            Check.IsNotNull(itemId, nameof(itemId));

            return LockResponseUtilities.FromProxy(_service.UnlockIfNoActionsPending(_executionContext.ToProxy(), itemId.ToProxy()));
        }

        /// <summary>
        /// Call this method to synchronize and unlock a file if no actions are pending. If any action is pending, the result will indicate that an action is pending.
        /// </summary>
        /// <param name="itemId">Item id to unlock</param>
        /// <returns>A Task that represents lock if no actions pending operation. The value of the TResult parameter contains the result of the lock.</returns>
        public async Task<LockResponse> UnlockIfNoActionsPendingAsync(ItemId itemId)
        {
            Check.IsNotNull(itemId, nameof(itemId));

            return LockResponseUtilities.FromProxy(await _service.UnlockIfNoActionsPendingAsync(_executionContext.ToProxy(), itemId.ToProxy()).ConfigureAwait(false));
        }

        /// <summary>
        /// Gets LockStatus objects for the item identifiers input.
        /// </summary>
        /// <param name="itemIds">ItemIds for which to return lock status.</param>
        /// <returns>Collection of LockStatus objects.</returns>
        public LockStatusResponse GetLockStatus(IEnumerable<ItemId> itemIds)
        {
            Check.IsNotNull(itemIds, nameof(itemIds));

            if (!itemIds.Any())
            {
                return new LockStatusResponse(new LockStatus[] {});
            }

            var targetIds = itemIds.Select(x => x.ToProxy()).ToArray();
            return new LockStatusResponse(_service.GetLockStatus(_executionContext.ToProxy(), targetIds));
        }

        /// <summary>
        /// Asynchronously gets LockStatus objects for the item identifiers input.
        /// </summary>
        /// <param name="itemIds">ItemIds for which to return lock status.</param>
        /// <returns>Collection of LockStatus objects.</returns>
        public async Task<LockStatusResponse> GetLockStatusAsync(IEnumerable<ItemId> itemIds)
        {
            Check.IsNotNull(itemIds, nameof(itemIds));

            if (!itemIds.Any())
            {
                return new LockStatusResponse(new LockStatus[] {});
            }

            var targetIds = itemIds.Select(x => x.ToProxy()).ToArray();
            return new LockStatusResponse(await _service.GetLockStatusAsync(_executionContext.ToProxy(), targetIds).ConfigureAwait(false));
        }

        /// <summary>
        /// Queues a sync out for the target drive Item with requested lock status.
        /// </summary>
        /// <param name="targetItem">Drive item to modify.</param>
        /// <param name="shouldBeLocked">Whether the item should be locked or not.</param>
        public void QueueSyncAndSetLockStatus(ItemId targetItem, bool shouldBeLocked)
        {
            Check.IsNotNull(targetItem, nameof(targetItem));
            Proxies.ItemId target = targetItem.ToProxy();

            _service.QueueSyncAndSetLockStatus(_executionContext.ToProxy(), target, shouldBeLocked);
        }

        /// <summary>
        /// Queues a sync out for the target drive Item with requested lock status.
        /// </summary>
        /// <param name="targetItem">Drive item to modify.</param>
        /// <param name="shouldBeLocked">Whether the item should be locked or not.</param>
        /// <returns>Task</returns>
        public async Task QueueSyncAndSetLockStatusAsync(ItemId targetItem, bool shouldBeLocked)
        {
            Check.IsNotNull(targetItem, nameof(targetItem));
            Proxies.ItemId target = targetItem.ToProxy();

            await _service.QueueSyncAndSetLockStatusAsync(_executionContext.ToProxy(), target, shouldBeLocked).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets an existing folder at the relativePath starting at the parentFolderId.
        /// If the target folder does not exist it will be created on the service and downloaded into the
        /// local drive folder.
        /// </summary>
        /// <param name="parentFolderId">Folder Item id in which target folder is located.</param>
        /// <param name="relativePath">Relative path from the parent folder id to get the target folder, ex /Projects/BridgeOne/CAD</param>
        /// <returns>Drive Item for the target folder.</returns>
        public Item GetOrCreateFolder(ItemId parentFolderId, string relativePath)
        {
            Check.IsNotNull(parentFolderId, nameof(parentFolderId));
            Check.IsNotNull(relativePath, nameof(relativePath));

            return ItemUtilities.FromProxy(_service.GetOrCreateFolder(_executionContext.ToProxy(), parentFolderId.ToProxy(), relativePath));
        }

        /// <summary>
        /// Async version.
        /// Gets an existing folder at the relativePath starting at the parentFolderId.
        /// If the target folder does not exist it will be created on the service and downloaded into the
        /// local drive folder.
        /// </summary>
        /// <param name="parentFolderId">Folder Item id in which target folder is located.</param>
        /// <param name="relativePath">Relative path from the parent folder id to get the target folder, ex /Projects/BridgeOne/CAD</param>
        /// <returns>A task that represents get or create folder operation. The value of the TResult parameter contains target folder</returns>
        public async Task<Item> GetOrCreateFolderAsync(ItemId parentFolderId, string relativePath)
        {
            Check.IsNotNull(parentFolderId, nameof(parentFolderId));
            Check.IsNotNull(relativePath, nameof(relativePath));

            return ItemUtilities.FromProxy(await _service.GetOrCreateFolderAsync(_executionContext.ToProxy(), parentFolderId.ToProxy(), relativePath).ConfigureAwait(false));
        }

        /// <summary>
        /// Disposes resources.
        /// </summary>
        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }

            _service.Dispose();
            _disposed = true;
        }

        /// <summary>
        /// A mechanism to call into legacy interface.
        /// </summary>
        /// <param name="filePaths">A mechanism to call into legacy interface.</param>
        /// <returns>A mechanism to call into legacy interface.</returns>
        public static IDictionary<string, bool> AreFilesInWorkspace(IEnumerable<string> filePaths)
        {
            Check.IsNotNull(filePaths, nameof(filePaths));

            var result = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);

            if (!filePaths.Any())
            {
                return result;
            }

            string[] registeredWorkspaces;
            using (var backingStore = Registry.CurrentUser.OpenSubKey(@"Software\Autodesk\Autodesk Drive\"))
            {
                registeredWorkspaces = backingStore?.GetValue("Workspaces") as string[] ?? new string[0];
            }

            foreach (var path in filePaths)
            {
                bool inWorkspace = false;

                foreach (var workspace in registeredWorkspaces)
                {
                    if (IsDescendentOfOrEqual(path, workspace))
                    {
                        inWorkspace = true;
                        break;
                    }
                }
                result[path] = inWorkspace;
            }
            return result;
        }

        // Returns whether 'candidateFileOrFolder' is a direct or indirect child of 'parentFolder'
        private static bool IsDescendentOfOrEqual(string candidateFileOrFolder, string parentFolder)
        {
            Check.IsNotNull(candidateFileOrFolder, nameof(candidateFileOrFolder));
            Check.IsNotNull(parentFolder, nameof(parentFolder));

            var candidate = Environment.ExpandEnvironmentVariables(candidateFileOrFolder);
            var parent = Environment.ExpandEnvironmentVariables(parentFolder);

            if (!Path.IsPathRooted(candidate))
            {
                throw new ArgumentException("path must be rooted", nameof(candidateFileOrFolder));
            }
            if (!Path.IsPathRooted(candidate))
            {
                throw new ArgumentException("path must be rooted", nameof(parentFolder));
            }

            candidate = candidate.TrimEnd(Path.DirectorySeparatorChar);
            parent = parent.TrimEnd(Path.DirectorySeparatorChar);

            // the MaxPath check is a work-around on calling GetFullPath, which will muck up
            // paths of more than 260 characters, adding \\?\ to the beginning
            if (candidate.Length + 1 < MaxPath)
            {
                candidate += Path.DirectorySeparatorChar;
            }
            parent += Path.DirectorySeparatorChar;

            candidate = Path.GetFullPath(candidate);
            parent = Path.GetFullPath(parent);

            return candidate.StartsWith(parent, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Request that the given items be explicitly deleted from the service.
        /// </summary>
        /// <param name="itemIds">ItemIds to delete</param>
        /// <returns>CommandResult</returns>
        public CommandResult DeleteItems(IEnumerable<ItemId> itemIds)
        {
            Check.IsNotNull(itemIds, nameof(itemIds));

            if (!itemIds.Any())
            {
                return CreateSuccessCommandResult();
            }

            Proxies.ItemId[] ids = itemIds.Select(x => x.ToProxy()).ToArray();
            return CommandResultUtilities.FromProxy(_service.DeleteItems(_executionContext.ToProxy(), ids)) ?? CreateSuccessCommandResult();
        }

        /// <summary>
        /// Request that the given items be explicitly deleted from the service.
        /// </summary>
        /// <param name="itemIds">ItemIds to delete</param>
        /// <returns>A task that represents the delete items operation. The value of the TResult parameter contains the CommandResult.</returns>
        public async Task<CommandResult> DeleteItemsAsync(IEnumerable<ItemId> itemIds)
        {
            Check.IsNotNull(itemIds, nameof(itemIds));

            if (!itemIds.Any())
            {
                return CreateSuccessCommandResult();
            }

            Proxies.ItemId[] ids = itemIds.Select(x => x.ToProxy()).ToArray();
            return CommandResultUtilities.FromProxy(await _service.DeleteItemsAsync(_executionContext.ToProxy(), ids).ConfigureAwait(false)) ?? CreateSuccessCommandResult();
        }

        /// <summary>
        /// Retrieves information about the Desktop Connector service install
        /// </summary>
        /// <returns>DesktopConnectorWebServiceInfo for the queried service</returns>
        public DesktopConnectorWebServiceInfo GetWebServiceInfo()
        {
            Proxies.ExecutionContext context = _executionContext.ToProxy();
            return DesktopConnectorWebServiceInfoUtilities.FromProxy(_service.GetWebServiceInfo(context));
        }

        /// <summary>
        /// Retrieves information about the Desktop Connector service install
        /// </summary>
        /// <returns>A task that represents get web service info operation. The value of the TResult parameter contains DesktopConnectorWebServiceInfo for the queried service</returns>
        public async Task<DesktopConnectorWebServiceInfo> GetWebServiceInfoAsync()
        {
            Proxies.ExecutionContext context = _executionContext.ToProxy();
            return DesktopConnectorWebServiceInfoUtilities.FromProxy(await _service.GetWebServiceInfoAsync(context).ConfigureAwait(false));
        }

        /// <summary>
        /// Returns the set of property definitions that are active or should be active for a given
        /// drive instance. The default active property definitions seed various drive features including
        /// search, results filtering, property indexing, etc.
        /// </summary>
        /// <param name="dataSourceInstanceId">The data source instance for which default active properties are being queried</param>
        /// <returns>A basic collection of PropertyDefinition.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="dataSourceInstanceId"/> is <see langword="null"/></exception>
        public IEnumerable<PropertyDefinition> GetDefaultActivePropertyDefinitions(Guid dataSourceInstanceId)
        {
            Check.IsNotNull((object)dataSourceInstanceId, nameof(dataSourceInstanceId));
            return PropertyDefinitionUtilities.FromProxy(_service.GetDefaultActivePropertyDefinitions(_executionContext.ToProxy(), dataSourceInstanceId));
        }

        /// <summary>
        /// Returns the set of property definitions that are active or should be active for a given
        /// drive instance. The default active property definitions seed various drive features including
        /// search, results filtering, property indexing, etc.
        /// </summary>
        /// <param name="dataSourceInstanceId">The data source instance for which default active properties are being queried</param>
        /// <returns>
        /// A task that represents get default active property definitions operation.
        /// The value of the TResult parameter contains a basic collection of PropertyDefinition.
        /// </returns>
        /// <exception cref="ArgumentNullException"><paramref name="dataSourceInstanceId"/> is <see langword="null"/></exception>
        public async Task<IEnumerable<PropertyDefinition>> GetDefaultActivePropertyDefinitionsAsync(Guid dataSourceInstanceId)
        {
            Check.IsNotNull((object)dataSourceInstanceId, nameof(dataSourceInstanceId));
            return PropertyDefinitionUtilities.FromProxy(await _service.GetDefaultActivePropertyDefinitionsAsync(_executionContext.ToProxy(), dataSourceInstanceId).ConfigureAwait(false));
        }

        /// <summary>
        /// Retrieves the a basic collection of subscriptions for the Projects to which the user has opted-in for auto-download updates.
        /// </summary>
        /// <returns>A basic collection of subscription objects.</returns>
        public IEnumerable<Subscription> GetSubscriptions()
        {
            return SubscriptionUtilities.FromProxy(_service.GetSubscriptions(_executionContext.ToProxy()));
        }

        /// <summary>
        /// Async : Retrieves the a basic collection of subscriptions for the Projects to which the user has opted-in for auto-download updates.
        /// </summary>
        /// <returns>A task that represents the GetSubscriptions operation.
        /// The value of the TResult parameter contains the a basic collection of subscriptions objects.
        /// </returns>
        public async Task<IEnumerable<Subscription>> GetSubscriptionsAsync()
        {
            return SubscriptionUtilities.FromProxy(await _service.GetSubscriptionsAsync(_executionContext.ToProxy()).ConfigureAwait(false));
        }

        /// <summary>
        /// Adds and removes subscriptions based on the lists provided.
        /// </summary>
        /// <remarks>
        /// If the project to be subscribed does not exist in the Desktop Connector,
        /// a new project item will be added and visualized in the File Explorer.
        /// </remarks>
        /// <param name="projectCommonWorkspaceIdsToSubscribe">A basic collection of project IDs to add subscriptions.</param>
        /// <param name="subscriptionUniqueIdsToUnsubscribe">A basic collection of subscription IDs to remove unsubscriptions.</param>
        /// <returns>ModifySubscriptionsResult containing a basic collection of projects that had a corresponding new item added into the Desktop Connector file explorer and a basic collection of local project items that had a corresponding project item removed from the Desktop Connector file explorer and service.</returns>
        public ModifySubscriptionsResult ModifySubscriptions(IEnumerable<string> projectCommonWorkspaceIdsToSubscribe, IEnumerable<string> subscriptionUniqueIdsToUnsubscribe)
        {
            Check.IsNotNull(projectCommonWorkspaceIdsToSubscribe, nameof(projectCommonWorkspaceIdsToSubscribe));
            Check.IsNotNull(subscriptionUniqueIdsToUnsubscribe, nameof(subscriptionUniqueIdsToUnsubscribe));

            return ModifySubscriptionsResultUtilities.FromProxy(_service.ModifySubscriptions(_executionContext.ToProxy(), projectCommonWorkspaceIdsToSubscribe.ToArray(), subscriptionUniqueIdsToUnsubscribe.ToArray()));
        }

        /// <summary>
        /// Async: Adds and removes subscriptions based on the lists provided.
        /// </summary>
        /// <remarks>
        /// If the project to be subscribed does not exist in the Desktop Connector,
        /// a new project item will be added and visualized in the File Explorer.
        /// </remarks>
        /// <param name="projectCommonWorkspaceIdsToSubscribe">A basic collection of project IDs to add subscriptions.</param>
        /// <param name="subscriptionUniqueIdsToUnsubscribe">A basic collection of subscription IDs to remove unsubscriptions.</param>
        /// <returns>A task that represents the ModifySubscriptions operation.
        /// The value of the TResult parameter contains the ModifySubscriptionsResult containing a basic collection of projects that had a corresponding new item added into the Desktop Connector file explorer and a basic collection of local project items that had a corresponding project item removed from the Desktop Connector file explorer and service.
        /// </returns>
        public async Task<ModifySubscriptionsResult> ModifySubscriptionsAsync(IEnumerable<string> projectCommonWorkspaceIdsToSubscribe, IEnumerable<string> subscriptionUniqueIdsToUnsubscribe)
        {
            Check.IsNotNull(projectCommonWorkspaceIdsToSubscribe, nameof(projectCommonWorkspaceIdsToSubscribe));
            Check.IsNotNull(subscriptionUniqueIdsToUnsubscribe, nameof(subscriptionUniqueIdsToUnsubscribe));

            return ModifySubscriptionsResultUtilities.FromProxy(await _service.ModifySubscriptionsAsync(_executionContext.ToProxy(), projectCommonWorkspaceIdsToSubscribe.ToArray(), subscriptionUniqueIdsToUnsubscribe.ToArray()).ConfigureAwait(false));
        }

        /// <summary>
        /// Retrieves information about the DesktopConnector.exe being queried
        /// </summary>
        /// <returns>A DesktopConnectorInfo for the queried DesktopConnector</returns>
        public DesktopConnectorInfo GetDesktopConnectorInfo()
        {
            return DesktopConnectorInfoUtilities.FromProxy(_service.GetDesktopConnectorInfo());
        }

        /// <summary>
        /// Return the DesktopConnectorInfo for this instance of DesktopConnector asynchronously
        /// </summary>
        /// <returns>
        /// A task that represents get desktop connector info operation.
        /// The value of the TResult parameter contains a DesktopConnectorInfo for this instance of DesktopConnector asynchronously.
        /// </returns>
        public async Task<DesktopConnectorInfo> GetDesktopConnectorInfoAsync()
        {
            return DesktopConnectorInfoUtilities.FromProxy(await _service.GetDesktopConnectorInfoAsync().ConfigureAwait(false));
        }

        /// <summary>
        /// Return the Inventor project file that applies to the specified folder or empty if it is unknown
        /// Our keys in the registry are inherited, so if there is no registry value for the the Inventor
        /// project of the desired folder then we keep going up the folder hierarchy until we find one that
        /// has one - this allows users to set the Inventor project for a root folder once and have it
        /// apply to all folders underneath it unless they intentionally choose a new Inventor project
        /// for one of the folders underneath it
        /// NOTE: this method will change the iLogic project file location in the registry if it
        /// is not found for the current folder so we have to call it for a folder when we
        /// intend to launch Inventor for that folder
        /// </summary>
        /// <param name="itemId">ItemId of a folder for which to get the project file</param>
        /// <returns>The project file</returns>
        public string GetInventorProjectFileForFilesInThisFolder(ItemId itemId)
        {
            Check.IsNotNull(itemId, nameof(itemId));
            Proxies.ItemId itemIdToPass = itemId.ToProxy();
            return _service.GetInventorProjectFileForFilesInThisFolder(_executionContext.ToProxy(), itemIdToPass);
        }

        /// <summary>
        /// Return the Inventor project file that applies to the specified folder or empty if it is unknown
        /// Our keys in the registry are inherited, so if there is no registry value for the the Inventor
        /// project of the desired folder then we keep going up the folder hierarchy until we find one that
        /// has one - this allows users to set the Inventor project for a root folder once and have it
        /// apply to all folders underneath it unless they intentionally choose a new Inventor project
        /// for one of the folders underneath it
        /// NOTE: this method will change the iLogic project file location in the registry if it
        /// is not found for the current folder so we have to call it for a folder when we
        /// intend to launch Inventor for that folder
        /// </summary>
        /// <param name="itemId">ItemId of a folder for which to get the project file</param>
        /// <returns>A task that represents asynchronously get inventor project file for files in this folder operation. The value of the TResult parameter contains the project file.</returns>
        public async Task<string> GetInventorProjectFileForFilesInThisFolderAsync(ItemId itemId)
        {
            Check.IsNotNull(itemId, nameof(itemId));
            Proxies.ItemId itemIdToPass = itemId.ToProxy();
            return await _service.GetInventorProjectFileForFilesInThisFolderAsync(_executionContext.ToProxy(), itemIdToPass).ConfigureAwait(false);
        }

        /// <summary>
        /// Retrieves an item's thumbnail in PNG format if one is available.
        /// </summary>
        /// <param name="itemId">The ItemId of the item the thumbnail represents</param>
        /// <param name="size">The maximum width and height of the thumbnail</param>
        /// <returns>A Byte array containing the thumbnail, or <see langword="null" /> if no thumbnail for the specified item was available</returns>
        public byte[] GetThumbnail(ItemId itemId, int size = 256)
        {
            Check.IsNotNull(itemId, nameof(itemId));
            Proxies.ItemId itemIdToPass = itemId.ToProxy();
            return _service.GetThumbnail(_executionContext.ToProxy(), itemIdToPass, size);
        }

        /// <summary>
        /// Retrieves an item's thumbnail in PNG format if one is available.
        /// </summary>
        /// <param name="itemId">The ItemId of the item the thumbnail represents</param>
        /// <param name="size">The maximum width and height of the thumbnail</param>
        /// <returns>A task that represents the get thumbnail operation. The value of the TResult parameter contains a byte array containing the thumbnail, or <see langword="null" /> if no thumbnail for the specified item was available.</returns>
        public async Task<byte[]> GetThumbnailAsync(ItemId itemId, int size = 256)
        {
            Check.IsNotNull(itemId, nameof(itemId));
            Proxies.ItemId itemIdToPass = itemId.ToProxy();
            return await _service.GetThumbnailAsync(_executionContext.ToProxy(), itemIdToPass, size).ConfigureAwait(false);
        }

        /// <summary>
        /// Given an enumeration of ItemId's, this method will return a collection of ItemStateProvide
        /// </summary>
        /// <param name="itemIds">An array of ItemId's with the requested object id strings</param>
        /// <returns>An array of instances of ItemLocalState with retrieved data</returns>
        public IEnumerable<ItemLocalState> GetLocalState(IEnumerable<ItemId> itemIds)
        {
            Check.IsNotNull(itemIds, nameof(itemIds));

            if (!itemIds.Any())
            {
                return Enumerable.Empty<ItemLocalState>();
            }

            IEnumerable<Proxies.ItemId> queryIds = itemIds.Select(id => id.ToProxy());
            return ItemLocalStateUtilities.FromProxy(_service.GetLocalState(_executionContext.ToProxy(), queryIds.ToArray()));
        }

        /// <summary>
        /// Given an enumeration of ItemId's, this method will return a collection of ItemStateProvide
        /// </summary>
        /// <param name="itemIds">An array of ItemId's with the requested object id strings</param>
        /// <returns>
        /// A task that represents get local state operation.
        /// The value of the TResult parameter contains an array of instances of ItemLocalState with retrieved data
        /// </returns>
        public async Task<IEnumerable<ItemLocalState>> GetLocalStateAsync(IEnumerable<ItemId> itemIds)
        {
            Check.IsNotNull(itemIds, nameof(itemIds));

            if (!itemIds.Any())
            {
                return Enumerable.Empty<ItemLocalState>();
            }

            IEnumerable<Proxies.ItemId> queryIds = itemIds.Select(id => id.ToProxy());
            return ItemLocalStateUtilities.FromProxy(await _service.GetLocalStateAsync(_executionContext.ToProxy(), queryIds.ToArray()).ConfigureAwait(false));
        }

        /// <summary>
        /// Allow simple retrieval of the currently used version string for the service this API talks to
        /// </summary>
        /// <returns>The version of the service</returns>
        public string GetVersion()
        {
            return _service.GetVersion();
        }

        /// <summary>
        /// Allow simple retrieval of the currently used version string for the service this API talks to
        /// </summary>
        /// <returns>A task that represents the get version operation. the value of the TResult parameter contains the version of the service.</returns>
        public async Task<string> GetVersionAsync()
        {
            return await _service.GetVersionAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the referenced design data associated with the referencing item arguments.
        /// </summary>
        /// <param name="parentId">The ItemId of the file item for which referenced design data is requested.</param>
        /// <returns>An enumeration of ReferencedItems.</returns>
        public IEnumerable<ReferencedItem> GetReferences(ItemId parentId)
        {
            Check.IsNotNull(parentId, nameof(parentId));
            Proxies.ItemId parentItemId = parentId.ToProxy();

            return ReferencedItemUtilities.FromProxy(_service.GetReferences(_executionContext.ToProxy(), parentItemId));
        }

        /// <summary>
        /// Gets the referenced design data associated with the referencing item arguments.
        /// </summary>
        /// <param name="parentId">The ItemId of the file item for which referenced design data is requested.</param>
        /// <returns>
        /// A task that represents get references operation.
        /// The value of the TResult parameter contains an enumeration of ReferencedItems.
        /// </returns>
        public async Task<IEnumerable<ReferencedItem>> GetReferencesAsync(ItemId parentId)
        {
            Check.IsNotNull(parentId, nameof(parentId));
            Proxies.ItemId parentItemId = parentId.ToProxy();

            return ReferencedItemUtilities.FromProxy(await _service.GetReferencesAsync(_executionContext.ToProxy(), parentItemId).ConfigureAwait(false));
        }

        /// <summary>
        /// Drop files on the desktop connector to initiate an upload, the dropCommand must be retrieved previously from GetDropCommands
        /// </summary>
        /// <param name="command">Copy or Move Command retrieved from GetDropCommands, the appropriate command dependening on whether you want to copy or move.</param>
        /// <param name="parentFolderId">Folder into which files and folders will be moved (uploaded)</param>
        /// <param name="fullPaths">File and folder paths that need to be uploaded</param>
        /// <returns>Command result</returns>
        public CommandResult ExecuteDropCommand(Command command, ItemId parentFolderId, IEnumerable<string> fullPaths)
        {
            Check.IsNotNull(parentFolderId, nameof(parentFolderId));
            Check.IsNotNull(fullPaths, nameof(fullPaths));

            Proxies.ClipboardDataObject clipboardData = new Proxies.ClipboardDataObject(fullPaths, null);
            return CommandResultUtilities.FromProxy(_service.ExecuteDropCommand(_executionContext.ToProxy(), command.ToProxy(), clipboardData, parentFolderId.ToProxy())) ??
                CreateSuccessCommandResult();
        }

        /// <summary>
        /// Drop files on the desktop connector to initiate an upload, the dropCommand must be retrieved previously from GetDropCommands
        /// </summary>
        /// <param name="command">Move Command retrieved from GetDropCommands, the appropriate command to perform a move.</param>
        /// <param name="parentFolderId">Folder into which files and folders will be moved (uploaded)</param>
        /// <param name="fullPaths">File and folder paths that need to be uploaded</param>
        /// <param name="moveFiles">If true this will tell Desktop Connector to move files to the Workspace and delete the originals</param>
        /// <returns>Command result</returns>
        public CommandResult ExecuteDropCommandWithMoveEffect(Command command, ItemId parentFolderId, IEnumerable<string> fullPaths, bool moveFiles)
        {
            Check.IsNotNull(parentFolderId, nameof(parentFolderId));
            Check.IsNotNull(fullPaths, nameof(fullPaths));

            Proxies.ClipboardDataObject clipboardData = new Proxies.ClipboardDataObject(fullPaths, null);
            return CommandResultUtilities.FromProxy(_service.ExecuteDropCommandWithMoveEffect(_executionContext.ToProxy(), command.ToProxy(), clipboardData, parentFolderId.ToProxy(), moveFiles)) ??
                CreateSuccessCommandResult();
        }

        /// <summary>
        /// Drop files on the desktop connector to initiate an upload, the dropCommand must be retrieved previously from GetDropCommands
        /// </summary>
        /// <param name="command">Copy or Move Command retrieved from GetDropCommands, the appropriate command dependening on whether you want to copy or move.</param>
        /// <param name="parentFolderId">Folder into which files and folders will be moved (uploaded)</param>
        /// <param name="fullPaths">File and folder paths that need to be uploaded</param>
        /// <param name="moveFiles">If true this will tell Desktop Connector to move files to the Workspace and delete the originals</param>
        /// <returns>
        /// A task that represents execute drop command with move effect operation.
        /// The value of the TResult parameter contains the command Result.
        /// </returns>
        public async Task<CommandResult> ExecuteDropCommandWithMoveEffectAsync(Command command, ItemId parentFolderId, IEnumerable<string> fullPaths, bool moveFiles)
        {
            Check.IsNotNull(parentFolderId, nameof(parentFolderId));
            Check.IsNotNull(fullPaths, nameof(fullPaths));

            Proxies.ClipboardDataObject clipboardData = new Proxies.ClipboardDataObject(fullPaths, null);
            return CommandResultUtilities.FromProxy(await _service.ExecuteDropCommandWithMoveEffectAsync(_executionContext.ToProxy(), command.ToProxy(), clipboardData, parentFolderId.ToProxy(), moveFiles).ConfigureAwait(false)) ??
                CreateSuccessCommandResult();
        }

        /// <summary>
        /// Drop files on the desktop connector to initiate an upload, the dropCommand must be retrieved previously from GetDropCommands
        /// </summary>
        /// <param name="command">Copy or Move Command retrieved from GetDropCommands, the appropriate command dependening on whether you want to copy or move.</param>
        /// <param name="parentFolderId">Folder into which files and folders will be moved (uploaded)</param>
        /// <param name="fullPaths">File and folder paths that need to be uploaded</param>
        /// <returns>
        /// A task that represents get execute drop command operation.
        /// The value of the TResult parameter contains the command Result.
        /// </returns>
        public async Task<CommandResult> ExecuteDropCommandAsync(Command command, ItemId parentFolderId, IEnumerable<string> fullPaths)
        {
            Check.IsNotNull(parentFolderId, nameof(parentFolderId));
            Check.IsNotNull(fullPaths, nameof(fullPaths));

            Proxies.ClipboardDataObject clipboardData = new Proxies.ClipboardDataObject(fullPaths, null);
            return CommandResultUtilities.FromProxy(await _service.ExecuteDropCommandAsync(_executionContext.ToProxy(), command.ToProxy(), clipboardData, parentFolderId.ToProxy()).ConfigureAwait(false)) ??
                CreateSuccessCommandResult();
        }

        /// <summary>
        /// Given an enumeration of ItemId's, Given a file paths, this method will return a collection of Commands
        /// </summary>
        /// <param name="parentFolderId">ItemId where the item is to be moved or copied</param>
        /// <param name="fullPaths">An enumeration of Item paths to be moved/copied</param>
        /// <returns>A collection of Command</returns>
        public IEnumerable<Command> GetDropCommands(ItemId parentFolderId, IEnumerable<string> fullPaths)
        {
            Check.IsNotNull(parentFolderId, nameof(parentFolderId));
            Check.IsNotNull(fullPaths, nameof(fullPaths));

            Proxies.ClipboardDataObject clipboardData = new Proxies.ClipboardDataObject(fullPaths, null);
            return CommandUtilities.FromProxy(_service.GetDropCommands(_executionContext.ToProxy(), clipboardData, parentFolderId.ToProxy()));
        }

        /// <summary>
        /// Given an enumeration of ItemId's, Given a file paths, this method will return a collection of Commands
        /// </summary>
        /// <param name="parentFolderId">ItemId where the item is to be moved or copied</param>
        /// <param name="fullPaths">An enumeration of Item paths to be moved/copied</param>
        /// <returns>
        /// A task that represents get drop commands operation.
        /// The value of the TResult parameter contains a collection of Command.
        /// </returns>
        public async Task<IEnumerable<Command>> GetDropCommandsAsync(ItemId parentFolderId, IEnumerable<string> fullPaths)
        {
            Check.IsNotNull(parentFolderId, nameof(parentFolderId));
            Check.IsNotNull(fullPaths, nameof(fullPaths));

            Proxies.ClipboardDataObject clipboardData = new Proxies.ClipboardDataObject(fullPaths, null);
            return CommandUtilities.FromProxy(await _service.GetDropCommandsAsync(_executionContext.ToProxy(), clipboardData, parentFolderId.ToProxy()).ConfigureAwait(false));
        }

        /// <summary>
        /// Shut down Desktop Connector.
        /// </summary>
        public void Exit()
        {
            _service.Exit();
        }

        /// <summary>
        /// Shut down Desktop Connector.
        /// </summary>
        /// <returns>Task</returns>
        public async Task ExitAsync()
        {
            await _service.ExitAsync().ConfigureAwait(false);
        }

        // macadmin method - creates a fake context with the root folder item id as the container id and no itemids
        // dragdrop API should not be used for working dir or root folder item ids, manual button logic should be used
        internal IEnumerable<Command> GetRootDriveCommands(ItemId rootItemId)
        {
            Check.IsNotNull(rootItemId, nameof(rootItemId));

            Proxies.CommandContext commandContext = new Proxies.CommandContext()
            {
                AllowGUICommands = true,
                ContainerId = rootItemId.ToProxy(),
                ItemIds = new Proxies.ItemId[] {} // leave empty for root
            };

            return CommandUtilities.FromProxy(_service.GetRootNodeCommands(_executionContext.ToProxy(), commandContext));
        }

        // macadmin method - creates a fake context with the root folder item id as the container id and no itemids
        // dragdrop API should not be used for working dir or root folder item ids, manual button logic should be used
        internal async Task<IEnumerable<Command>> GetRootDriveCommandsAsync(ItemId rootItemId)
        {
            Check.IsNotNull(rootItemId, nameof(rootItemId));

            Proxies.CommandContext commandContext = new Proxies.CommandContext()
            {
                AllowGUICommands = true,
                ContainerId = rootItemId.ToProxy(),
                ItemIds = new Proxies.ItemId[] { } // leave empty for root
            };

            return CommandUtilities.FromProxy(await _service.GetRootNodeCommandsAsync(_executionContext.ToProxy(), commandContext).ConfigureAwait(false));
        }
        private static CommandResult CreateSuccessCommandResult()
        {
            return new CommandResult(new Proxies.CommandResult()
            {
                Status = Proxies.CommandStatus.Success
            });
        }
    }
}
