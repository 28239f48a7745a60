namespace Autodesk.DesktopConnector.API.Proxies {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace = "http://schemas.autodesk.com/ws/DesktopConnectorService/v7", ConfigurationName = "Autodesk.DesktopConnector.API.Proxies.IDesktopConnectorService")]
    internal interface IDesktopConnectorService {
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Discov" +
            "er", ReplyAction = "http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Discov" +
            "erResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/DiscoverProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/DiscoverCometFaultFault", Name="CometFault")]
        void Discover();
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Discov" +
            "er", ReplyAction = "http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Discov" +
            "erResponse")]
        System.Threading.Tasks.Task DiscoverAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Exit", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/ExitR" +
            "esponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/ExitProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/ExitCometFaultFault", Name="CometFault")]
        void Exit();
        
        [System.ServiceModel.OperationContractAttribute(Action = "http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Exit", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/ExitR" +
            "esponse")]
        System.Threading.Tasks.Task ExitAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetD" +
            "ataSources", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetD" +
            "ataSourcesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetDataSourcesProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetDataSourcesCometFaultFault", Name="CometFault")]
        DataSourceInstance[] GetDataSources(ExecutionContext executionContext);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetD" +
            "ataSources", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetD" +
            "ataSourcesResponse")]
        System.Threading.Tasks.Task<DataSourceInstance[]> GetDataSourcesAsync(ExecutionContext executionContext);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetC" +
            "hildren", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetC" +
            "hildrenResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetChildrenProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetChildrenCometFaultFault", Name="CometFault")]
        Item[] GetChildren(ExecutionContext executionContext, ItemId parentContainerId, ChildOptions childOptions);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetC" +
            "hildren", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetC" +
            "hildrenResponse")]
        System.Threading.Tasks.Task<Item[]> GetChildrenAsync(ExecutionContext executionContext, ItemId parentContainerId, ChildOptions childOptions);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetA" +
            "vailablePropertyDefinitions", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetA" +
            "vailablePropertyDefinitionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetAvailablePropertyDefinitionsProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetAvailablePropertyDefinitionsCometFaultFault", Name="CometFault")]
        PropertyDefinition[] GetAvailablePropertyDefinitions(ExecutionContext context, System.Guid dataSourceInstanceId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetA" +
            "vailablePropertyDefinitions", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetA" +
            "vailablePropertyDefinitionsResponse")]
        System.Threading.Tasks.Task<PropertyDefinition[]> GetAvailablePropertyDefinitionsAsync(ExecutionContext context, System.Guid dataSourceInstanceId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetD" +
            "efaultActivePropertyDefinitions", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetD" +
            "efaultActivePropertyDefinitionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetDefaultActivePropertyDefinitionsProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetDefaultActivePropertyDefinitionsCometFaultFault", Name="CometFault")]
        PropertyDefinition[] GetDefaultActivePropertyDefinitions(ExecutionContext executionContext, System.Guid dataSourceInstanceId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetD" +
            "efaultActivePropertyDefinitions", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetD" +
            "efaultActivePropertyDefinitionsResponse")]
        System.Threading.Tasks.Task<PropertyDefinition[]> GetDefaultActivePropertyDefinitionsAsync(ExecutionContext executionContext, System.Guid dataSourceInstanceId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetP" +
            "roperties", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetP" +
            "ropertiesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetPropertiesProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetPropertiesCometFaultFault", Name="CometFault")]
        PropertyValues GetProperties(ExecutionContext executionContext, ItemId[] itemIds, string[] propertyDefinitionIds, PropertySettings settings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetP" +
            "roperties", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetP" +
            "ropertiesResponse")]
        System.Threading.Tasks.Task<PropertyValues> GetPropertiesAsync(ExecutionContext executionContext, ItemId[] itemIds, string[] propertyDefinitionIds, PropertySettings settings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetI" +
            "temsByPaths", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetI" +
            "temsByPathsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetItemsByPathsProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetItemsByPathsCometFaultFault", Name="CometFault")]
        Item[] GetItemsByPaths(ExecutionContext executionContext, System.Guid dataSourceInstanceId, string[] paths);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetI" +
            "temsByPaths", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetI" +
            "temsByPathsResponse")]
        System.Threading.Tasks.Task<Item[]> GetItemsByPathsAsync(ExecutionContext executionContext, System.Guid dataSourceInstanceId, string[] paths);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetI" +
            "temsByPermanentIds", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetI" +
            "temsByPermanentIdsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetItemsByPermanentIdsProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetItemsByPermanentIdsCometFaultFault", Name="CometFault")]
        ItemWithPermanentId[] GetItemsByPermanentIds(ExecutionContext executionContext, string[] permanentIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetI" +
            "temsByPermanentIds", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetI" +
            "temsByPermanentIdsResponse")]
        System.Threading.Tasks.Task<ItemWithPermanentId[]> GetItemsByPermanentIdsAsync(ExecutionContext executionContext, string[] permanentIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetP" +
            "ermanentIds", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetP" +
            "ermanentIdsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetPermanentIdsProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetPermanentIdsCometFaultFault", Name="CometFault")]
        ItemIdWithPermanentId[] GetPermanentIds(ExecutionContext executionContext, ItemId[] itemIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetP" +
            "ermanentIds", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetP" +
            "ermanentIdsResponse")]
        System.Threading.Tasks.Task<ItemIdWithPermanentId[]> GetPermanentIdsAsync(ExecutionContext executionContext, ItemId[] itemIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetI" +
            "temsByWorkspacePaths", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetI" +
            "temsByWorkspacePathsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetItemsByWorkspacePathsProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetItemsByWorkspacePathsCometFaultFault", Name="CometFault")]
        ItemWithWorkspace[] GetItemsByWorkspacePaths(ExecutionContext executionContext, string[] fullPathToWorkspaceItem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetI" +
            "temsByWorkspacePaths", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetI" +
            "temsByWorkspacePathsResponse")]
        System.Threading.Tasks.Task<ItemWithWorkspace[]> GetItemsByWorkspacePathsAsync(ExecutionContext executionContext, string[] fullPathToWorkspaceItem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/SyncO" +
            "nNextOpen", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/SyncO" +
            "nNextOpenResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/SyncOnNextOpenProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/SyncOnNextOpenCometFaultFault", Name="CometFault")]
        void SyncOnNextOpen(ExecutionContext executionContext, ItemId[] itemsIdsToSync);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/SyncO" +
            "nNextOpen", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/SyncO" +
            "nNextOpenResponse")]
        System.Threading.Tasks.Task SyncOnNextOpenAsync(ExecutionContext executionContext, ItemId[] itemsIdsToSync);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/SyncF" +
            "iles", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/SyncF" +
            "ilesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/SyncFilesProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/SyncFilesCometFaultFault", Name="CometFault")]
        CommandResult SyncFiles(ExecutionContext executionContext, ItemId[] itemIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/SyncF" +
            "iles", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/SyncF" +
            "ilesResponse")]
        System.Threading.Tasks.Task<CommandResult> SyncFilesAsync(ExecutionContext executionContext, ItemId[] itemIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetC" +
            "ommands", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetC" +
            "ommandsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetCommandsProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetCommandsCometFaultFault", Name="CometFault")]
        Command[] GetCommands(ExecutionContext executionContext, CommandContext commandContext);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetC" +
            "ommands", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetC" +
            "ommandsResponse")]
        System.Threading.Tasks.Task<Command[]> GetCommandsAsync(ExecutionContext executionContext, CommandContext commandContext);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetR" +
            "ootNodeCommands", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetR" +
            "ootNodeCommandsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetRootNodeCommandsProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetRootNodeCommandsCometFaultFault", Name="CometFault")]
        Command[] GetRootNodeCommands(ExecutionContext executionContext, CommandContext commandContext);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetR" +
            "ootNodeCommands", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetR" +
            "ootNodeCommandsResponse")]
        System.Threading.Tasks.Task<Command[]> GetRootNodeCommandsAsync(ExecutionContext executionContext, CommandContext commandContext);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Execu" +
            "teCommand", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Execu" +
            "teCommandResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/ExecuteCommandProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/ExecuteCommandCometFaultFault", Name="CometFault")]
        CommandResult ExecuteCommand(ExecutionContext executionContext, Command command, CommandContext commandContext);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Execu" +
            "teCommand", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Execu" +
            "teCommandResponse")]
        System.Threading.Tasks.Task<CommandResult> ExecuteCommandAsync(ExecutionContext executionContext, Command command, CommandContext commandContext);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/CanDr" +
            "opFilesOnContainer", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/CanDr" +
            "opFilesOnContainerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/CanDropFilesOnContainerProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/CanDropFilesOnContainerCometFaultFault", Name="CometFault")]
        DropEffect CanDropFilesOnContainer(ExecutionContext executionContext, DropEffect allowedDropEffect, ClipboardDataObject clipboardData, ItemId itemId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/CanDr" +
            "opFilesOnContainer", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/CanDr" +
            "opFilesOnContainerResponse")]
        System.Threading.Tasks.Task<DropEffect> CanDropFilesOnContainerAsync(ExecutionContext executionContext, DropEffect allowedDropEffect, ClipboardDataObject clipboardData, ItemId itemId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/DropF" +
            "ilesOnContainer", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/DropF" +
            "ilesOnContainerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/DropFilesOnContainerProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/DropFilesOnContainerCometFaultFault", Name="CometFault")]
        CommandResult DropFilesOnContainer(ExecutionContext executionContext, DropEffect allowedDropEffect, ClipboardDataObject clipboardData, ItemId container);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/DropF" +
            "ilesOnContainer", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/DropF" +
            "ilesOnContainerResponse")]
        System.Threading.Tasks.Task<CommandResult> DropFilesOnContainerAsync(ExecutionContext executionContext, DropEffect allowedDropEffect, ClipboardDataObject clipboardData, ItemId container);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/OpenI" +
            "temFromData", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/OpenI" +
            "temFromDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/OpenItemFromDataProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/OpenItemFromDataCometFaultFault", Name="CometFault")]
        void OpenItemFromData(ExecutionContext executionContext, ExternalDataObject dataObject);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/OpenI" +
            "temFromData", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/OpenI" +
            "temFromDataResponse")]
        System.Threading.Tasks.Task OpenItemFromDataAsync(ExecutionContext executionContext, ExternalDataObject dataObject);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/FileCl" +
            "osedWithinRunningProcess", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/FileCl" +
            "osedWithinRunningProcessResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/FileClosedWithinRunningProcessProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/FileClosedWithinRunningProcessCometFaultFault", Name="CometFault")]
        void FileClosedWithinRunningProcess(ExecutionContext executionContext, int processId, string closedFilePath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/FileCl" +
            "osedWithinRunningProcess", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/FileCl" +
            "osedWithinRunningProcessResponse")]
        System.Threading.Tasks.Task FileClosedWithinRunningProcessAsync(ExecutionContext executionContext, int processId, string closedFilePath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Trans" +
            "lateItem", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Trans" +
            "lateItemResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/TranslateItemProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/TranslateItemCometFaultFault", Name="CometFault")]
        TranslationResult[] TranslateItem(ExecutionContext ctx, TranslationItem[] items);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Trans" +
            "lateItem", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Trans" +
            "lateItemResponse")]
        System.Threading.Tasks.Task<TranslationResult[]> TranslateItemAsync(ExecutionContext ctx, TranslationItem[] items);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/LockF" +
            "ile", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/LockF" +
            "ileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/LockFileProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/LockFileCometFaultFault", Name="CometFault")]
        LockResponse LockFile(ExecutionContext executionContext, ItemId itemId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/LockF" +
            "ile", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/LockF" +
            "ileResponse")]
        System.Threading.Tasks.Task<LockResponse> LockFileAsync(ExecutionContext executionContext, ItemId itemId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Unloc" +
            "kFile", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Unloc" +
            "kFileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/UnlockFileProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/UnlockFileCometFaultFault", Name="CometFault")]
        LockResponse UnlockFile(ExecutionContext executionContext, ItemId itemId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Unloc" +
            "kFile", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Unloc" +
            "kFileResponse")]
        System.Threading.Tasks.Task<LockResponse> UnlockFileAsync(ExecutionContext executionContext, ItemId itemId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetLo" +
            "ckStatus", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetLo" +
            "ckStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetLockStatusProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetLockStatusCometFaultFault", Name="CometFault")]
        LockStatusResponse GetLockStatus(ExecutionContext executionContext, ItemId[] itemIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetLo" +
            "ckStatus", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetLo" +
            "ckStatusResponse")]
        System.Threading.Tasks.Task<LockStatusResponse> GetLockStatusAsync(ExecutionContext executionContext, ItemId[] itemIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetO" +
            "rCreateFolder", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetO" +
            "rCreateFolderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetOrCreateFolderProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetOrCreateFolderCometFaultFault", Name="CometFault")]
        Item GetOrCreateFolder(ExecutionContext executionContext, ItemId parentFolder, string path);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetO" +
            "rCreateFolder", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetO" +
            "rCreateFolderResponse")]
        System.Threading.Tasks.Task<Item> GetOrCreateFolderAsync(ExecutionContext executionContext, ItemId parentFolder, string path);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Delet" +
            "eItems", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Delet" +
            "eItemsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/DeleteItemsProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/DeleteItemsCometFaultFault", Name="CometFault")]
        CommandResult DeleteItems(ExecutionContext executionContext, ItemId[] itemIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Delet" +
            "eItems", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Delet" +
            "eItemsResponse")]
        System.Threading.Tasks.Task<CommandResult> DeleteItemsAsync(ExecutionContext executionContext, ItemId[] itemIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Queue" +
            "SyncAndSetLockStatus", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Queue" +
            "SyncAndSetLockStatusResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/QueueSyncAndSetLockStatusProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/QueueSyncAndSetLockStatusCometFaultFault", Name="CometFault")]
        void QueueSyncAndSetLockStatus(ExecutionContext executionContext, ItemId targetItem, bool shouldBeLocked);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Queue" +
            "SyncAndSetLockStatus", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Queue" +
            "SyncAndSetLockStatusResponse")]
        System.Threading.Tasks.Task QueueSyncAndSetLockStatusAsync(ExecutionContext executionContext, ItemId targetItem, bool shouldBeLocked);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Downl" +
            "oad", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Downl" +
            "oadResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/DownloadProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/DownloadCometFaultFault", Name="CometFault")]
        CommandResult Download(ExecutionContext executionContext, ItemId[] itemIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Downl" +
            "oad", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Downl" +
            "oadResponse")]
        System.Threading.Tasks.Task<CommandResult> DownloadAsync(ExecutionContext executionContext, ItemId[] itemIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/LockI" +
            "fNoActionsPending", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/LockI" +
            "fNoActionsPendingResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/LockIfNoActionsPendingProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/LockIfNoActionsPendingCometFaultFault", Name="CometFault")]
        LockResponse LockIfNoActionsPending(ExecutionContext executionContext, ItemId itemId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/LockI" +
            "fNoActionsPending", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/LockI" +
            "fNoActionsPendingResponse")]
        System.Threading.Tasks.Task<LockResponse> LockIfNoActionsPendingAsync(ExecutionContext executionContext, ItemId itemId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Unloc" +
            "kIfNoActionsPending", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Unloc" +
            "kIfNoActionsPendingResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/UnlockIfNoActionsPendingProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/UnlockIfNoActionsPendingCometFaultFault", Name="CometFault")]
        LockResponse UnlockIfNoActionsPending(ExecutionContext executionContext, ItemId itemId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Unloc" +
            "kIfNoActionsPending", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Unloc" +
            "kIfNoActionsPendingResponse")]
        System.Threading.Tasks.Task<LockResponse> UnlockIfNoActionsPendingAsync(ExecutionContext executionContext, ItemId itemId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetW" +
            "ebServiceInfo", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetW" +
            "ebServiceInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetWebServiceInfoProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetWebServiceInfoCometFaultFault", Name="CometFault")]
        DesktopConnectorWebServiceInfo GetWebServiceInfo(ExecutionContext executionContext);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetW" +
            "ebServiceInfo", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetW" +
            "ebServiceInfoResponse")]
        System.Threading.Tasks.Task<DesktopConnectorWebServiceInfo> GetWebServiceInfoAsync(ExecutionContext executionContext);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetI" +
            "nventorProjectFileForFilesInThisFolder", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetI" +
            "nventorProjectFileForFilesInThisFolderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetInventorProjectFileForFilesInThisFolderProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetInventorProjectFileForFilesInThisFolderCometFaultFault", Name="CometFault")]
        string GetInventorProjectFileForFilesInThisFolder(ExecutionContext executionContext, ItemId itemId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetI" +
            "nventorProjectFileForFilesInThisFolder", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetI" +
            "nventorProjectFileForFilesInThisFolderResponse")]
        System.Threading.Tasks.Task<string> GetInventorProjectFileForFilesInThisFolderAsync(ExecutionContext executionContext, ItemId itemId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetT" +
            "humbnail", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetT" +
            "humbnailResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetThumbnailProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetThumbnailCometFaultFault", Name="CometFault")]
        byte[] GetThumbnail(ExecutionContext executionContext, ItemId itemId, int size);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetT" +
            "humbnail", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetT" +
            "humbnailResponse")]
        System.Threading.Tasks.Task<byte[]> GetThumbnailAsync(ExecutionContext executionContext, ItemId itemId, int size);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetL" +
            "ocalState", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetL" +
            "ocalStateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetLocalStateProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetLocalStateCometFaultFault", Name="CometFault")]
        ItemLocalState[] GetLocalState(ExecutionContext executionContext, ItemId[] itemIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetL" +
            "ocalState", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetL" +
            "ocalStateResponse")]
        System.Threading.Tasks.Task<ItemLocalState[]> GetLocalStateAsync(ExecutionContext executionContext, ItemId[] itemIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetV" +
            "ersion", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetV" +
            "ersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetVersionProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetVersionCometFaultFault", Name="CometFault")]
        string GetVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetV" +
            "ersion", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetV" +
            "ersionResponse")]
        System.Threading.Tasks.Task<string> GetVersionAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetI" +
            "temsByServerId", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetI" +
            "temsByServerIdResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetItemsByServerIdProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetItemsByServerIdCometFaultFault", Name="CometFault")]
        ServerIdToItemResult[] GetItemsByServerId(ExecutionContext executionContext, System.Guid driveId, ServerId[] ids);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetI" +
            "temsByServerId", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetI" +
            "temsByServerIdResponse")]
        System.Threading.Tasks.Task<ServerIdToItemResult[]> GetItemsByServerIdAsync(ExecutionContext executionContext, System.Guid driveId, ServerId[] ids);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetI" +
            "temsByForgeId", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetI" +
            "temsByForgeIdResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetItemsByForgeIdProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetItemsByForgeIdCometFaultFault", Name="CometFault")]
        ForgeIdToItemResult[] GetItemsByForgeId(ExecutionContext executionContext, System.Guid driveId, ForgeId[] forgeIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetI" +
            "temsByForgeId", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetI" +
            "temsByForgeIdResponse")]
        System.Threading.Tasks.Task<ForgeIdToItemResult[]> GetItemsByForgeIdAsync(ExecutionContext executionContext, System.Guid driveId, ForgeId[] forgeIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetD" +
            "ropCommands", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetD" +
            "ropCommandsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetDropCommandsProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetDropCommandsCometFaultFault", Name="CometFault")]
        Command[] GetDropCommands(ExecutionContext executionContext, ClipboardDataObject clipboardData, ItemId container);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetD" +
            "ropCommands", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetD" +
            "ropCommandsResponse")]
        System.Threading.Tasks.Task<Command[]> GetDropCommandsAsync(ExecutionContext executionContext, ClipboardDataObject clipboardData, ItemId container);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetR" +
            "eferences", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetR" +
            "eferencesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetReferencesProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetReferencesCometFaultFault", Name="CometFault")]
        ReferencedItem[] GetReferences(ExecutionContext executionContext, ItemId parentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetR" +
            "eferences", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetR" +
            "eferencesResponse")]
        System.Threading.Tasks.Task<ReferencedItem[]> GetReferencesAsync(ExecutionContext executionContext, ItemId parentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Execu" +
            "teDropCommand", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Execu" +
            "teDropCommandResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/ExecuteDropCommandProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/ExecuteDropCommandCometFaultFault", Name="CometFault")]
        CommandResult ExecuteDropCommand(ExecutionContext context, Command command, ClipboardDataObject clipboardData, ItemId container);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Execu" +
            "teDropCommand", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Execu" +
            "teDropCommandResponse")]
        System.Threading.Tasks.Task<CommandResult> ExecuteDropCommandAsync(ExecutionContext context, Command command, ClipboardDataObject clipboardData, ItemId container);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Execu" +
            "teDropCommandWithMoveEffect", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Execu" +
            "teDropCommandWithMoveEffectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/ExecuteDropCommandWithMoveEffectProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/ExecuteDropCommandWithMoveEffectCometFaultFault", Name="CometFault")]
        CommandResult ExecuteDropCommandWithMoveEffect(ExecutionContext context, Command command, ClipboardDataObject clipboardData, ItemId container, bool moveFiles);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Execu" +
            "teDropCommandWithMoveEffect", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Execu" +
            "teDropCommandWithMoveEffectResponse")]
        System.Threading.Tasks.Task<CommandResult> ExecuteDropCommandWithMoveEffectAsync(ExecutionContext context, Command command, ClipboardDataObject clipboardData, ItemId container, bool moveFiles);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetP" +
            "rojects", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetP" +
            "rojectsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetProjectsProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetProjectsCometFaultFault", Name="CometFault")]
        ProjectsResponse GetProjects(ExecutionContext executionContext, System.Nullable<System.Guid> driveId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetP" +
            "rojects", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetP" +
            "rojectsResponse")]
        System.Threading.Tasks.Task<ProjectsResponse> GetProjectsAsync(ExecutionContext executionContext, System.Nullable<System.Guid> driveId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetD" +
            "esktopConnectorInfo", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetD" +
            "esktopConnectorInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetDesktopConnectorInfoProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetDesktopConnectorInfoCometFaultFault", Name="CometFault")]
        DesktopConnectorInfo GetDesktopConnectorInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetD" +
            "esktopConnectorInfo", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetD" +
            "esktopConnectorInfoResponse")]
        System.Threading.Tasks.Task<DesktopConnectorInfo> GetDesktopConnectorInfoAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Modif" +
            "ySubscriptions", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Modif" +
            "ySubscriptionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/ModifySubscriptionsProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/ModifySubscriptionsCometFaultFault", Name="CometFault")]
        ModifySubscriptionsResult ModifySubscriptions(ExecutionContext executionContext, string[] projectIdsToSubscribe, string[] subscriptionUniqueIdsToUnsubscribe);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Modif" +
            "ySubscriptions", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/Modif" +
            "ySubscriptionsResponse")]
        System.Threading.Tasks.Task<ModifySubscriptionsResult> ModifySubscriptionsAsync(ExecutionContext executionContext, string[] projectIdsToSubscribe, string[] subscriptionUniqueIdsToUnsubscribe);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetS" +
            "ubscriptions", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetS" +
            "ubscriptionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProviderFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetSubscriptionsProviderFaultFault", Name="ProviderFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(CometFault), Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorSer" +
            "vice/GetSubscriptionsCometFaultFault", Name="CometFault")]
        Subscription[] GetSubscriptions(ExecutionContext executionContext);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetS" +
            "ubscriptions", ReplyAction="http://schemas.autodesk.com/ws/DesktopConnectorService/v7/IDesktopConnectorService/GetS" +
            "ubscriptionsResponse")]
        System.Threading.Tasks.Task<Subscription[]> GetSubscriptionsAsync(ExecutionContext executionContext);
    }
}
