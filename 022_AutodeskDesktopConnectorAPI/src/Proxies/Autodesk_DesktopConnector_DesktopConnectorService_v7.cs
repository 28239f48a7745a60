#pragma warning disable 1591

namespace Autodesk.DesktopConnector.API.Proxies {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    internal class DesktopConnectorServiceClient : System.ServiceModel.ClientBase<IDesktopConnectorService>, IDesktopConnectorService, System.IDisposable {
        
        internal const string Namespace = "http://schemas.autodesk.com/ws/DesktopConnectorService/v7";
        
        internal const string uriEndpoint = "net.pipe://localhost/Autodesk/DesktopConnectorService/v7";
        
        public DesktopConnectorServiceClient() : 
                base(DesktopConnectorServiceClient.GetDefaultBinding(), DesktopConnectorServiceClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.NetNamedPipeBinding_IDesktopConnectorService.ToString();
        }
        
        public DesktopConnectorServiceClient(EndpointConfiguration endpointConfiguration) : 
                base(DesktopConnectorServiceClient.GetBindingForEndpoint(endpointConfiguration), DesktopConnectorServiceClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public DesktopConnectorServiceClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(DesktopConnectorServiceClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public DesktopConnectorServiceClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(DesktopConnectorServiceClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public DesktopConnectorServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void Discover() {
            base.Channel.Discover();
        }
        
        public System.Threading.Tasks.Task DiscoverAsync() {
            return base.Channel.DiscoverAsync();
        }
        
        public void Exit() {
            base.Channel.Exit();
        }
        
        public System.Threading.Tasks.Task ExitAsync() {
            return base.Channel.ExitAsync();
        }
        
        public DataSourceInstance[] GetDataSources(ExecutionContext executionContext) {
            return base.Channel.GetDataSources(executionContext);
        }
        
        public System.Threading.Tasks.Task<DataSourceInstance[]> GetDataSourcesAsync(ExecutionContext executionContext) {
            return base.Channel.GetDataSourcesAsync(executionContext);
        }
        
        public Item[] GetChildren(ExecutionContext executionContext, ItemId parentContainerId, ChildOptions childOptions) {
            return base.Channel.GetChildren(executionContext, parentContainerId, childOptions);
        }
        
        public System.Threading.Tasks.Task<Item[]> GetChildrenAsync(ExecutionContext executionContext, ItemId parentContainerId, ChildOptions childOptions) {
            return base.Channel.GetChildrenAsync(executionContext, parentContainerId, childOptions);
        }
        
        public PropertyDefinition[] GetAvailablePropertyDefinitions(ExecutionContext context, System.Guid dataSourceInstanceId) {
            return base.Channel.GetAvailablePropertyDefinitions(context, dataSourceInstanceId);
        }
        
        public System.Threading.Tasks.Task<PropertyDefinition[]> GetAvailablePropertyDefinitionsAsync(ExecutionContext context, System.Guid dataSourceInstanceId) {
            return base.Channel.GetAvailablePropertyDefinitionsAsync(context, dataSourceInstanceId);
        }
        
        public PropertyDefinition[] GetDefaultActivePropertyDefinitions(ExecutionContext executionContext, System.Guid dataSourceInstanceId) {
            return base.Channel.GetDefaultActivePropertyDefinitions(executionContext, dataSourceInstanceId);
        }
        
        public System.Threading.Tasks.Task<PropertyDefinition[]> GetDefaultActivePropertyDefinitionsAsync(ExecutionContext executionContext, System.Guid dataSourceInstanceId) {
            return base.Channel.GetDefaultActivePropertyDefinitionsAsync(executionContext, dataSourceInstanceId);
        }
        
        public PropertyValues GetProperties(ExecutionContext executionContext, ItemId[] itemIds, string[] propertyDefinitionIds, PropertySettings settings) {
            return base.Channel.GetProperties(executionContext, itemIds, propertyDefinitionIds, settings);
        }
        
        public System.Threading.Tasks.Task<PropertyValues> GetPropertiesAsync(ExecutionContext executionContext, ItemId[] itemIds, string[] propertyDefinitionIds, PropertySettings settings) {
            return base.Channel.GetPropertiesAsync(executionContext, itemIds, propertyDefinitionIds, settings);
        }
        
        public Item[] GetItemsByPaths(ExecutionContext executionContext, System.Guid dataSourceInstanceId, string[] paths) {
            return base.Channel.GetItemsByPaths(executionContext, dataSourceInstanceId, paths);
        }
        
        public System.Threading.Tasks.Task<Item[]> GetItemsByPathsAsync(ExecutionContext executionContext, System.Guid dataSourceInstanceId, string[] paths) {
            return base.Channel.GetItemsByPathsAsync(executionContext, dataSourceInstanceId, paths);
        }
        
        public ItemWithPermanentId[] GetItemsByPermanentIds(ExecutionContext executionContext, string[] permanentIds) {
            return base.Channel.GetItemsByPermanentIds(executionContext, permanentIds);
        }
        
        public System.Threading.Tasks.Task<ItemWithPermanentId[]> GetItemsByPermanentIdsAsync(ExecutionContext executionContext, string[] permanentIds) {
            return base.Channel.GetItemsByPermanentIdsAsync(executionContext, permanentIds);
        }
        
        public ItemIdWithPermanentId[] GetPermanentIds(ExecutionContext executionContext, ItemId[] itemIds) {
            return base.Channel.GetPermanentIds(executionContext, itemIds);
        }
        
        public System.Threading.Tasks.Task<ItemIdWithPermanentId[]> GetPermanentIdsAsync(ExecutionContext executionContext, ItemId[] itemIds) {
            return base.Channel.GetPermanentIdsAsync(executionContext, itemIds);
        }
        
        public ItemWithWorkspace[] GetItemsByWorkspacePaths(ExecutionContext executionContext, string[] fullPathToWorkspaceItem) {
            return base.Channel.GetItemsByWorkspacePaths(executionContext, fullPathToWorkspaceItem);
        }
        
        public System.Threading.Tasks.Task<ItemWithWorkspace[]> GetItemsByWorkspacePathsAsync(ExecutionContext executionContext, string[] fullPathToWorkspaceItem) {
            return base.Channel.GetItemsByWorkspacePathsAsync(executionContext, fullPathToWorkspaceItem);
        }
        
        public void SyncOnNextOpen(ExecutionContext executionContext, ItemId[] itemsIdsToSync) {
            base.Channel.SyncOnNextOpen(executionContext, itemsIdsToSync);
        }
        
        public System.Threading.Tasks.Task SyncOnNextOpenAsync(ExecutionContext executionContext, ItemId[] itemsIdsToSync) {
            return base.Channel.SyncOnNextOpenAsync(executionContext, itemsIdsToSync);
        }
        
        public CommandResult SyncFiles(ExecutionContext executionContext, ItemId[] itemIds) {
            return base.Channel.SyncFiles(executionContext, itemIds);
        }
        
        public System.Threading.Tasks.Task<CommandResult> SyncFilesAsync(ExecutionContext executionContext, ItemId[] itemIds) {
            return base.Channel.SyncFilesAsync(executionContext, itemIds);
        }
        
        public Command[] GetCommands(ExecutionContext executionContext, CommandContext commandContext) {
            return base.Channel.GetCommands(executionContext, commandContext);
        }
        
        public System.Threading.Tasks.Task<Command[]> GetCommandsAsync(ExecutionContext executionContext, CommandContext commandContext) {
            return base.Channel.GetCommandsAsync(executionContext, commandContext);
        }
        
        public Command[] GetRootNodeCommands(ExecutionContext executionContext, CommandContext commandContext) {
            return base.Channel.GetRootNodeCommands(executionContext, commandContext);
        }
        
        public System.Threading.Tasks.Task<Command[]> GetRootNodeCommandsAsync(ExecutionContext executionContext, CommandContext commandContext) {
            return base.Channel.GetRootNodeCommandsAsync(executionContext, commandContext);
        }
        
        public CommandResult ExecuteCommand(ExecutionContext executionContext, Command command, CommandContext commandContext) {
            return base.Channel.ExecuteCommand(executionContext, command, commandContext);
        }
        
        public System.Threading.Tasks.Task<CommandResult> ExecuteCommandAsync(ExecutionContext executionContext, Command command, CommandContext commandContext) {
            return base.Channel.ExecuteCommandAsync(executionContext, command, commandContext);
        }
        
        public DropEffect CanDropFilesOnContainer(ExecutionContext executionContext, DropEffect allowedDropEffect, ClipboardDataObject clipboardData, ItemId itemId) {
            return base.Channel.CanDropFilesOnContainer(executionContext, allowedDropEffect, clipboardData, itemId);
        }
        
        public System.Threading.Tasks.Task<DropEffect> CanDropFilesOnContainerAsync(ExecutionContext executionContext, DropEffect allowedDropEffect, ClipboardDataObject clipboardData, ItemId itemId) {
            return base.Channel.CanDropFilesOnContainerAsync(executionContext, allowedDropEffect, clipboardData, itemId);
        }
        
        public CommandResult DropFilesOnContainer(ExecutionContext executionContext, DropEffect allowedDropEffect, ClipboardDataObject clipboardData, ItemId container) {
            return base.Channel.DropFilesOnContainer(executionContext, allowedDropEffect, clipboardData, container);
        }
        
        public System.Threading.Tasks.Task<CommandResult> DropFilesOnContainerAsync(ExecutionContext executionContext, DropEffect allowedDropEffect, ClipboardDataObject clipboardData, ItemId container) {
            return base.Channel.DropFilesOnContainerAsync(executionContext, allowedDropEffect, clipboardData, container);
        }
        
        public void OpenItemFromData(ExecutionContext executionContext, ExternalDataObject dataObject) {
            base.Channel.OpenItemFromData(executionContext, dataObject);
        }
        
        public System.Threading.Tasks.Task OpenItemFromDataAsync(ExecutionContext executionContext, ExternalDataObject dataObject) {
            return base.Channel.OpenItemFromDataAsync(executionContext, dataObject);
        }
        
        public void FileClosedWithinRunningProcess(ExecutionContext executionContext, int processId, string closedFilePath) {
            base.Channel.FileClosedWithinRunningProcess(executionContext, processId, closedFilePath);
        }
        
        public System.Threading.Tasks.Task FileClosedWithinRunningProcessAsync(ExecutionContext executionContext, int processId, string closedFilePath) {
            return base.Channel.FileClosedWithinRunningProcessAsync(executionContext, processId, closedFilePath);
        }
        
        public TranslationResult[] TranslateItem(ExecutionContext ctx, TranslationItem[] items) {
            return base.Channel.TranslateItem(ctx, items);
        }
        
        public System.Threading.Tasks.Task<TranslationResult[]> TranslateItemAsync(ExecutionContext ctx, TranslationItem[] items) {
            return base.Channel.TranslateItemAsync(ctx, items);
        }
        
        public LockResponse LockFile(ExecutionContext executionContext, ItemId itemId) {
            return base.Channel.LockFile(executionContext, itemId);
        }
        
        public System.Threading.Tasks.Task<LockResponse> LockFileAsync(ExecutionContext executionContext, ItemId itemId) {
            return base.Channel.LockFileAsync(executionContext, itemId);
        }
        
        public LockResponse UnlockFile(ExecutionContext executionContext, ItemId itemId) {
            return base.Channel.UnlockFile(executionContext, itemId);
        }
        
        public System.Threading.Tasks.Task<LockResponse> UnlockFileAsync(ExecutionContext executionContext, ItemId itemId) {
            return base.Channel.UnlockFileAsync(executionContext, itemId);
        }
        
        public LockStatusResponse GetLockStatus(ExecutionContext executionContext, ItemId[] itemIds) {
            return base.Channel.GetLockStatus(executionContext, itemIds);
        }
        
        public System.Threading.Tasks.Task<LockStatusResponse> GetLockStatusAsync(ExecutionContext executionContext, ItemId[] itemIds) {
            return base.Channel.GetLockStatusAsync(executionContext, itemIds);
        }
        
        public Item GetOrCreateFolder(ExecutionContext executionContext, ItemId parentFolder, string path) {
            return base.Channel.GetOrCreateFolder(executionContext, parentFolder, path);
        }
        
        public System.Threading.Tasks.Task<Item> GetOrCreateFolderAsync(ExecutionContext executionContext, ItemId parentFolder, string path) {
            return base.Channel.GetOrCreateFolderAsync(executionContext, parentFolder, path);
        }
        
        public CommandResult DeleteItems(ExecutionContext executionContext, ItemId[] itemIds) {
            return base.Channel.DeleteItems(executionContext, itemIds);
        }
        
        public System.Threading.Tasks.Task<CommandResult> DeleteItemsAsync(ExecutionContext executionContext, ItemId[] itemIds) {
            return base.Channel.DeleteItemsAsync(executionContext, itemIds);
        }
        
        public void QueueSyncAndSetLockStatus(ExecutionContext executionContext, ItemId targetItem, bool shouldBeLocked) {
            base.Channel.QueueSyncAndSetLockStatus(executionContext, targetItem, shouldBeLocked);
        }
        
        public System.Threading.Tasks.Task QueueSyncAndSetLockStatusAsync(ExecutionContext executionContext, ItemId targetItem, bool shouldBeLocked) {
            return base.Channel.QueueSyncAndSetLockStatusAsync(executionContext, targetItem, shouldBeLocked);
        }
        
        public CommandResult Download(ExecutionContext executionContext, ItemId[] itemIds) {
            return base.Channel.Download(executionContext, itemIds);
        }
        
        public System.Threading.Tasks.Task<CommandResult> DownloadAsync(ExecutionContext executionContext, ItemId[] itemIds) {
            return base.Channel.DownloadAsync(executionContext, itemIds);
        }
        
        public LockResponse LockIfNoActionsPending(ExecutionContext executionContext, ItemId itemId) {
            return base.Channel.LockIfNoActionsPending(executionContext, itemId);
        }
        
        public System.Threading.Tasks.Task<LockResponse> LockIfNoActionsPendingAsync(ExecutionContext executionContext, ItemId itemId) {
            return base.Channel.LockIfNoActionsPendingAsync(executionContext, itemId);
        }
        
        public LockResponse UnlockIfNoActionsPending(ExecutionContext executionContext, ItemId itemId) {
            return base.Channel.UnlockIfNoActionsPending(executionContext, itemId);
        }
        
        public System.Threading.Tasks.Task<LockResponse> UnlockIfNoActionsPendingAsync(ExecutionContext executionContext, ItemId itemId) {
            return base.Channel.UnlockIfNoActionsPendingAsync(executionContext, itemId);
        }
        
        public DesktopConnectorWebServiceInfo GetWebServiceInfo(ExecutionContext executionContext) {
            return base.Channel.GetWebServiceInfo(executionContext);
        }
        
        public System.Threading.Tasks.Task<DesktopConnectorWebServiceInfo> GetWebServiceInfoAsync(ExecutionContext executionContext) {
            return base.Channel.GetWebServiceInfoAsync(executionContext);
        }
        
        public string GetInventorProjectFileForFilesInThisFolder(ExecutionContext executionContext, ItemId itemId) {
            return base.Channel.GetInventorProjectFileForFilesInThisFolder(executionContext, itemId);
        }
        
        public System.Threading.Tasks.Task<string> GetInventorProjectFileForFilesInThisFolderAsync(ExecutionContext executionContext, ItemId itemId) {
            return base.Channel.GetInventorProjectFileForFilesInThisFolderAsync(executionContext, itemId);
        }
        
        public byte[] GetThumbnail(ExecutionContext executionContext, ItemId itemId, int size) {
            return base.Channel.GetThumbnail(executionContext, itemId, size);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetThumbnailAsync(ExecutionContext executionContext, ItemId itemId, int size) {
            return base.Channel.GetThumbnailAsync(executionContext, itemId, size);
        }
        
        public ItemLocalState[] GetLocalState(ExecutionContext executionContext, ItemId[] itemIds) {
            return base.Channel.GetLocalState(executionContext, itemIds);
        }
        
        public System.Threading.Tasks.Task<ItemLocalState[]> GetLocalStateAsync(ExecutionContext executionContext, ItemId[] itemIds) {
            return base.Channel.GetLocalStateAsync(executionContext, itemIds);
        }
        
        public string GetVersion() {
            return base.Channel.GetVersion();
        }
        
        public System.Threading.Tasks.Task<string> GetVersionAsync() {
            return base.Channel.GetVersionAsync();
        }
        
        public ServerIdToItemResult[] GetItemsByServerId(ExecutionContext executionContext, System.Guid driveId, ServerId[] ids) {
            return base.Channel.GetItemsByServerId(executionContext, driveId, ids);
        }
        
        public System.Threading.Tasks.Task<ServerIdToItemResult[]> GetItemsByServerIdAsync(ExecutionContext executionContext, System.Guid driveId, ServerId[] ids) {
            return base.Channel.GetItemsByServerIdAsync(executionContext, driveId, ids);
        }
        
        public ForgeIdToItemResult[] GetItemsByForgeId(ExecutionContext executionContext, System.Guid driveId, ForgeId[] forgeIds) {
            return base.Channel.GetItemsByForgeId(executionContext, driveId, forgeIds);
        }
        
        public System.Threading.Tasks.Task<ForgeIdToItemResult[]> GetItemsByForgeIdAsync(ExecutionContext executionContext, System.Guid driveId, ForgeId[] forgeIds) {
            return base.Channel.GetItemsByForgeIdAsync(executionContext, driveId, forgeIds);
        }
        
        public Command[] GetDropCommands(ExecutionContext executionContext, ClipboardDataObject clipboardData, ItemId container) {
            return base.Channel.GetDropCommands(executionContext, clipboardData, container);
        }
        
        public System.Threading.Tasks.Task<Command[]> GetDropCommandsAsync(ExecutionContext executionContext, ClipboardDataObject clipboardData, ItemId container) {
            return base.Channel.GetDropCommandsAsync(executionContext, clipboardData, container);
        }
        
        public ReferencedItem[] GetReferences(ExecutionContext executionContext, ItemId parentId) {
            return base.Channel.GetReferences(executionContext, parentId);
        }
        
        public System.Threading.Tasks.Task<ReferencedItem[]> GetReferencesAsync(ExecutionContext executionContext, ItemId parentId) {
            return base.Channel.GetReferencesAsync(executionContext, parentId);
        }
        
        public CommandResult ExecuteDropCommand(ExecutionContext context, Command command, ClipboardDataObject clipboardData, ItemId container) {
            return base.Channel.ExecuteDropCommand(context, command, clipboardData, container);
        }
        
        public System.Threading.Tasks.Task<CommandResult> ExecuteDropCommandAsync(ExecutionContext context, Command command, ClipboardDataObject clipboardData, ItemId container) {
            return base.Channel.ExecuteDropCommandAsync(context, command, clipboardData, container);
        }
        
        public CommandResult ExecuteDropCommandWithMoveEffect(ExecutionContext context, Command command, ClipboardDataObject clipboardData, ItemId container, bool moveFiles) {
            return base.Channel.ExecuteDropCommandWithMoveEffect(context, command, clipboardData, container, moveFiles);
        }
        
        public System.Threading.Tasks.Task<CommandResult> ExecuteDropCommandWithMoveEffectAsync(ExecutionContext context, Command command, ClipboardDataObject clipboardData, ItemId container, bool moveFiles) {
            return base.Channel.ExecuteDropCommandWithMoveEffectAsync(context, command, clipboardData, container, moveFiles);
        }
        
        public ProjectsResponse GetProjects(ExecutionContext executionContext, System.Nullable<System.Guid> driveId) {
            return base.Channel.GetProjects(executionContext, driveId);
        }
        
        public System.Threading.Tasks.Task<ProjectsResponse> GetProjectsAsync(ExecutionContext executionContext, System.Nullable<System.Guid> driveId) {
            return base.Channel.GetProjectsAsync(executionContext, driveId);
        }
        
        public DesktopConnectorInfo GetDesktopConnectorInfo() {
            return base.Channel.GetDesktopConnectorInfo();
        }
        
        public System.Threading.Tasks.Task<DesktopConnectorInfo> GetDesktopConnectorInfoAsync() {
            return base.Channel.GetDesktopConnectorInfoAsync();
        }
        
        public ModifySubscriptionsResult ModifySubscriptions(ExecutionContext executionContext, string[] projectIdsToSubscribe, string[] subscriptionUniqueIdsToUnsubscribe) {
            return base.Channel.ModifySubscriptions(executionContext, projectIdsToSubscribe, subscriptionUniqueIdsToUnsubscribe);
        }
        
        public System.Threading.Tasks.Task<ModifySubscriptionsResult> ModifySubscriptionsAsync(ExecutionContext executionContext, string[] projectIdsToSubscribe, string[] subscriptionUniqueIdsToUnsubscribe) {
            return base.Channel.ModifySubscriptionsAsync(executionContext, projectIdsToSubscribe, subscriptionUniqueIdsToUnsubscribe);
        }
        
        public Subscription[] GetSubscriptions(ExecutionContext executionContext) {
            return base.Channel.GetSubscriptions(executionContext);
        }
        
        public System.Threading.Tasks.Task<Subscription[]> GetSubscriptionsAsync(ExecutionContext executionContext) {
            return base.Channel.GetSubscriptionsAsync(executionContext);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.NetNamedPipeBinding_IDesktopConnectorService)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.None;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.NetNamedPipeBinding_IDesktopConnectorService)) {
                return new System.ServiceModel.EndpointAddress("net.pipe://localhost/Autodesk/DesktopConnectorService/v7");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return DesktopConnectorServiceClient.GetBindingForEndpoint(EndpointConfiguration.NetNamedPipeBinding_IDesktopConnectorService);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return DesktopConnectorServiceClient.GetEndpointAddress(EndpointConfiguration.NetNamedPipeBinding_IDesktopConnectorService);
        }

        void System.IDisposable.Dispose() {
            this.Dispose(true);
        }

        ~DesktopConnectorServiceClient()
        {
            this.Dispose(false);
        }

        internal static DesktopConnectorServiceClient CreateInstance()
        {
            var binding = new System.ServiceModel.BasicHttpBinding();
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            binding.MaxReceivedMessageSize = 2147483647;
            binding.MaxBufferSize = int.MaxValue;
            binding.MaxBufferPoolSize = 2147483647;
            binding.Namespace = Namespace;
            binding.SendTimeout = System.TimeSpan.MaxValue;
            binding.ReceiveTimeout = System.TimeSpan.MaxValue;
            binding.OpenTimeout = System.TimeSpan.MaxValue;
            binding.CloseTimeout = System.TimeSpan.MaxValue;

            var instance = new DesktopConnectorServiceClient(binding, Utils.ServiceAddress.For(uriEndpoint));

            var behavior = new MaxFaultSizeBehavior(int.MaxValue);
            instance.Endpoint.EndpointBehaviors.Add(behavior);

            var additionalBehavior = new VersionHandlingBehavior();
            instance.Endpoint.EndpointBehaviors.Add(additionalBehavior);

            var contextChannel = instance.Channel as System.ServiceModel.IContextChannel;
            if (contextChannel != null)
            {
                contextChannel.OperationTimeout = System.TimeSpan.MaxValue;
            }
            return instance;
        }

        /// <summary>
        /// Disposes the managed objects and closes communication with the service.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }

            bool closed = this.State == System.ServiceModel.CommunicationState.Closed;

            try
            {
                if (!closed && this.State != System.ServiceModel.CommunicationState.Faulted)
                {
                    this.Close();
                    closed = true;
                }
            }
            finally
            {
                if (!closed)
                {
                    this.Abort();
                }
            }
        }

        public enum EndpointConfiguration
        {
            NetNamedPipeBinding_IDesktopConnectorService,
        }
    }

    class MaxFaultSizeBehavior : System.ServiceModel.Description.IEndpointBehavior
    {
        readonly int _size;
        public MaxFaultSizeBehavior(int size)
        {
            _size = size;
        }

        public void AddBindingParameters(System.ServiceModel.Description.ServiceEndpoint serviceEndpoint, System.ServiceModel.Channels.BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(System.ServiceModel.Description.ServiceEndpoint serviceEndpoint, System.ServiceModel.Dispatcher.ClientRuntime clientRuntime)
        {
            clientRuntime.MaxFaultSize = _size;
        }

        public void ApplyDispatchBehavior(System.ServiceModel.Description.ServiceEndpoint serviceEndpoint, System.ServiceModel.Dispatcher.EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(System.ServiceModel.Description.ServiceEndpoint serviceEndpoint)
        {
        }
    }

    class VersionHandlingBehavior : System.ServiceModel.Description.IEndpointBehavior
    {
        public void AddBindingParameters(System.ServiceModel.Description.ServiceEndpoint serviceEndpoint, System.ServiceModel.Channels.BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(System.ServiceModel.Description.ServiceEndpoint serviceEndpoint, System.ServiceModel.Dispatcher.ClientRuntime clientRuntime)
        {
            clientRuntime.ClientMessageInspectors.Add(new VersioningMessageInspector());
        }

        public void ApplyDispatchBehavior(System.ServiceModel.Description.ServiceEndpoint serviceEndpoint, System.ServiceModel.Dispatcher.EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(System.ServiceModel.Description.ServiceEndpoint serviceEndpoint)
        {
        }
    }

    class VersioningMessageInspector : System.ServiceModel.Dispatcher.IClientMessageInspector
    {
        public void AfterReceiveReply(ref System.ServiceModel.Channels.Message reply, object correlationState)
        {
        }

        public object BeforeSendRequest(ref System.ServiceModel.Channels.Message request, System.ServiceModel.IClientChannel channel)
        {
            var header = new System.ServiceModel.MessageHeader<int>(ProxyService.DesktopConnectorService.ApiMinorVersionNumber);
            var messageHeader = header.GetUntypedHeader("Minor-Version", string.Empty);
            request.Headers.Add(messageHeader);
            return null;
        }
    }
}
