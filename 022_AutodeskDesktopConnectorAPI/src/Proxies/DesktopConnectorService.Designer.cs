namespace Autodesk.DesktopConnector.API.Proxies
{
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="CommonFault", Namespace="http://schemas.autodesk.example/ws/DesktopConnectorService/v7")]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(CometFault))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ProviderFault))]
    internal class CommonFault : object
    {
        
        private string DetailsField;
        
        private string HelpLinkField;
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Details
        {
            get
            {
                return this.DetailsField;
            }
            set
            {
                this.DetailsField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string HelpLink
        {
            get
            {
                return this.HelpLinkField;
            }
            set
            {
                this.HelpLinkField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="CometFault", Namespace="http://schemas.autodesk.example/ws/DesktopConnectorService/v7")]
    internal class CometFault : CommonFault
    {
        
        private string ExpectedErrorCodeField;
        
        private string ExpectedErrorSourceField;

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ExpectedErrorCode
        {
            get
            {
                return this.ExpectedErrorCodeField;
            }
            set
            {
                this.ExpectedErrorCodeField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ExpectedErrorSource
        {
            get
            {
                return this.ExpectedErrorSourceField;
            }
            set
            {
                this.ExpectedErrorSourceField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ModifySubscriptionsResult", Namespace="http://schemas.autodesk.example/ws/DesktopConnectorService/v7")]
    internal class ModifySubscriptionsResult : object
    {
        
        private Subscription[] SubscriptionsField;
        
        private global::System.Collections.Generic.Dictionary<string, SubscribeResult> SubscribeResultsByProjectIdField;
        
        private global::System.Collections.Generic.Dictionary<string, UnsubscribeResult> UnsubscribeResultsBySubscriptionIdField;
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal Subscription[] Subscriptions
        {
            get
            {
                return this.SubscriptionsField;
            }
            set
            {
                this.SubscriptionsField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal global::System.Collections.Generic.Dictionary<string, SubscribeResult> SubscribeResultsByProjectId
        {
            get
            {
                return this.SubscribeResultsByProjectIdField;
            }
            set
            {
                this.SubscribeResultsByProjectIdField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal global::System.Collections.Generic.Dictionary<string, UnsubscribeResult> UnsubscribeResultsBySubscriptionId
        {
            get
            {
                return this.UnsubscribeResultsBySubscriptionIdField;
            }
            set
            {
                this.UnsubscribeResultsBySubscriptionIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="DesktopConnectorInfo", Namespace="http://schemas.autodesk.example/ws/DesktopConnectorService/v7")]
    internal class DesktopConnectorInfo : object
    {
        
        private int ProjectSubscriptionLimitField;
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal int ProjectSubscriptionLimit
        {
            get
            {
                return this.ProjectSubscriptionLimitField;
            }
            set
            {
                this.ProjectSubscriptionLimitField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ProviderFault", Namespace="http://schemas.autodesk.example/ws/DesktopConnectorService/v7")]
    internal class ProviderFault : CommonFault
    {
        
        private string ExpectedErrorCodeField;
        
        private string ExpectedErrorSourceField;
        
        private bool IsAuthenticationFaultField;
        
        private string ProviderField;
        
        private string ReasonField;
        
        private bool UserCancelledAuthenticationField;
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ExpectedErrorCode
        {
            get
            {
                return this.ExpectedErrorCodeField;
            }
            set
            {
                this.ExpectedErrorCodeField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ExpectedErrorSource
        {
            get
            {
                return this.ExpectedErrorSourceField;
            }
            set
            {
                this.ExpectedErrorSourceField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal bool IsAuthenticationFault
        {
            get
            {
                return this.IsAuthenticationFaultField;
            }
            set
            {
                this.IsAuthenticationFaultField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Provider
        {
            get
            {
                return this.ProviderField;
            }
            set
            {
                this.ProviderField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Reason
        {
            get
            {
                return this.ReasonField;
            }
            set
            {
                this.ReasonField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal bool UserCancelledAuthentication
        {
            get
            {
                return this.UserCancelledAuthenticationField;
            }
            set
            {
                this.UserCancelledAuthenticationField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ExecutionContext", Namespace="http://schemas.autodesk.example/ws/DesktopConnectorService/v7")]
    internal class ExecutionContext : object
    {
        
        private global::System.IntPtr ParentWindowHandleField;
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal global::System.IntPtr ParentWindowHandle
        {
            get
            {
                return this.ParentWindowHandleField;
            }
            set
            {
                this.ParentWindowHandleField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="DataSourceInstance", Namespace="http://schemas.autodesk.example/ws/DesktopConnectorService/v7")]
    internal class DataSourceInstance : object
    {
        
        private DataSourceCapabilites CapabilitesField;
        
        private string DataSourceTypeField;
        
        private byte[] IconField;
        
        private global::System.Guid IdField;
        
        private string NameField;
        
        private Item RootField;
        
        private string WorkspaceLocationField;
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal DataSourceCapabilites Capabilites
        {
            get
            {
                return this.CapabilitesField;
            }
            set
            {
                this.CapabilitesField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string DataSourceType
        {
            get
            {
                return this.DataSourceTypeField;
            }
            set
            {
                this.DataSourceTypeField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal byte[] Icon
        {
            get
            {
                return this.IconField;
            }
            set
            {
                this.IconField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal global::System.Guid Id
        {
            get
            {
                return this.IdField;
            }
            set
            {
                this.IdField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                this.NameField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal Item Root
        {
            get
            {
                return this.RootField;
            }
            set
            {
                this.RootField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string WorkspaceLocation
        {
            get
            {
                return this.WorkspaceLocationField;
            }
            set
            {
                this.WorkspaceLocationField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="DataSourceCapabilites", Namespace="http://schemas.autodesk.example/ws/DesktopConnectorService/v7")]
    internal class DataSourceCapabilites : object
    {
        
        private bool IsSmartSyncEnabledField;
        
        private bool LockingField;
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal bool IsSmartSyncEnabled
        {
            get
            {
                return this.IsSmartSyncEnabledField;
            }
            set
            {
                this.IsSmartSyncEnabledField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal bool Locking
        {
            get
            {
                return this.LockingField;
            }
            set
            {
                this.LockingField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="Item", Namespace="http://schemas.autodesk.example/ws/DesktopConnectorService/v7")]
    internal class Item : object
    {
        
        private bool CanCreateField;
        
        private bool CanDeleteField;
        
        private bool CanMoveField;
        
        private bool CanRenameField;
        
        private global::System.Guid DataSourceIdField;
        
        private ItemId IdField;
        
        private bool IsContainerField;
        
        private bool IsInCacheField;

        private bool IsOnServerField;
        
        private global::System.DateTime LastModifiedDateField;
        
        private string NameField;
        
        private string RelativePathField;
        
        private string ShellPathField;

        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal bool CanCreate
        {
            get
            {
                return this.CanCreateField;
            }
            set
            {
                this.CanCreateField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal bool CanDelete
        {
            get
            {
                return this.CanDeleteField;
            }
            set
            {
                this.CanDeleteField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal bool CanMove
        {
            get
            {
                return this.CanMoveField;
            }
            set
            {
                this.CanMoveField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal bool CanRename
        {
            get
            {
                return this.CanRenameField;
            }
            set
            {
                this.CanRenameField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal global::System.Guid DataSourceId
        {
            get
            {
                return this.DataSourceIdField;
            }
            set
            {
                this.DataSourceIdField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal ItemId Id
        {
            get
            {
                return this.IdField;
            }
            set
            {
                this.IdField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal bool IsContainer
        {
            get
            {
                return this.IsContainerField;
            }
            set
            {
                this.IsContainerField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal bool IsInCache
        {
            get
            {
                return this.IsInCacheField;
            }
            set
            {
                this.IsInCacheField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal bool IsOnServer
        {
            get
            {
                return this.IsOnServerField;
            }
            set
            {
                this.IsOnServerField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime LastModifiedDate
        {
            get
            {
                return this.LastModifiedDateField;
            }
            set
            {
                this.LastModifiedDateField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                this.NameField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string RelativePath
        {
            get
            {
                return this.RelativePathField;
            }
            set
            {
                this.RelativePathField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ShellPath
        {
            get
            {
                return this.ShellPathField;
            }
            set
            {
                this.ShellPathField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ItemId", Namespace="http://schemas.autodesk.example/ws/DesktopConnectorService/v7")]
    internal class ItemId : object
    {
        
        private string DataField;
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Data
        {
            get
            {
                return this.DataField;
            }
            set
            {
                this.DataField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="PropertyDefinition", Namespace="http://schemas.autodesk.example/ws/DesktopConnectorService/v7")]
    internal class PropertyDefinition : object
    {
        
        private DataType DisplayDataTypeField;
        
        private string DisplayNameField;
        
        private string FormatStringField;
        
        private string IdField;
        
        private bool IsVisibleField;
        
        private DataType ValueDataTypeField;
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal DataType DisplayDataType
        {
            get
            {
                return this.DisplayDataTypeField;
            }
            set
            {
                this.DisplayDataTypeField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string DisplayName
        {
            get
            {
                return this.DisplayNameField;
            }
            set
            {
                this.DisplayNameField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string FormatString
        {
            get
            {
                return this.FormatStringField;
            }
            set
            {
                this.FormatStringField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Id
        {
            get
            {
                return this.IdField;
            }
            set
            {
                this.IdField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal bool IsVisible
        {
            get
            {
                return this.IsVisibleField;
            }
            set
            {
                this.IsVisibleField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal DataType ValueDataType
        {
            get
            {
                return this.ValueDataTypeField;
            }
            set
            {
                this.ValueDataTypeField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="PropertySettings", Namespace="http://schemas.autodesk.example/ws/DesktopConnectorService/v7")]
    internal class PropertySettings : object
    {
        
        private int ThumbnailSizeField;
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal int ThumbnailSize
        {
            get
            {
                return this.ThumbnailSizeField;
            }
            set
            {
                this.ThumbnailSizeField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="PropertyValues", Namespace="http://schemas.autodesk.example/ws/DesktopConnectorService/v7")]
    internal class PropertyValues : object
    {
        
        private PropertyValue[] ValuesField;
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal PropertyValue[] Values
        {
            get
            {
                return this.ValuesField;
            }
            set
            {
                this.ValuesField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="PropertyValue", Namespace="http://schemas.autodesk.example/ws/DesktopConnectorService/v7")]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ProviderFault))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(CommonFault))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(CometFault))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ExecutionContext))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DataSourceInstance[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DataSourceInstance))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DataSourceCapabilites))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Item))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ItemId))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ChildOptions))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Item[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(PropertyDefinition[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(PropertyDefinition))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DataType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ItemId[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(PropertySettings))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(PropertyValues))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(PropertyValue[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ImageInfo))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ImageFormat))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ItemWithPermanentId[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ItemWithPermanentId))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Result))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ItemIdWithPermanentId[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ItemIdWithPermanentId))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ItemWithWorkspace[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ItemWithWorkspace))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(CommandResult))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(CommandStatus))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(CommandContext))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Command[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Command))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DropEffect))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ClipboardDataObject))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ExternalDataObject))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(TranslationItem[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(TranslationItem))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(KeyValueProperty[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(KeyValueProperty))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(TranslationResult[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(TranslationResult))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(LockResponse))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(LockResult))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(LockStatusResponse))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(LockStatus[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(LockStatus))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(FeatureAvailability))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(LockState))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DesktopConnectorWebServiceInfo))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ItemLocalState[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ItemLocalState))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(LocalState))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ServerId[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ServerId))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ServerIdToItemResult[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ServerIdToItemResult))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ForgeId[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ForgeId))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ReferencedItem[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ReferencedItem))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ProjectsResponse))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Hub[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Hub))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Project[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Project))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(SubscriptionState))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Subscription[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Subscription))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(global::System.IntPtr))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(string[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ForgeIdToItemResult[]))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ForgeIdToItemResult))]
    internal class PropertyValue : object
    {
        
        private global::System.Guid DataSourceIdField;
        
        private object DisplayValueField;
        
        private string PropertyDefinitionIdField;
        
        private string RelativePathField;
        
        private object ValueField;
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal global::System.Guid DataSourceId
        {
            get
            {
                return this.DataSourceIdField;
            }
            set
            {
                this.DataSourceIdField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal object DisplayValue
        {
            get
            {
                return this.DisplayValueField;
            }
            set
            {
                this.DisplayValueField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string PropertyDefinitionId
        {
            get
            {
                return this.PropertyDefinitionIdField;
            }
            set
            {
                this.PropertyDefinitionIdField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string RelativePath
        {
            get
            {
                return this.RelativePathField;
            }
            set
            {
                this.RelativePathField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal object Value
        {
            get
            {
                return this.ValueField;
            }
            set
            {
                this.ValueField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ImageInfo", Namespace="http://schemas.autodesk.example/ws/DesktopConnectorService/v7", IsReference=true)]
    internal class ImageInfo : object
    {
        
        private byte[] DataField;
        
        private string DescriptionField;
        
        private ImageFormat FormatField;
        
        private string TagField;
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal byte[] Data
        {
            get
            {
                return this.DataField;
            }
            set
            {
                this.DataField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Description
        {
            get
            {
                return this.DescriptionField;
            }
            set
            {
                this.DescriptionField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal ImageFormat Format
        {
            get
            {
                return this.FormatField;
            }
            set
            {
                this.FormatField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Tag
        {
            get
            {
                return this.TagField;
            }
            set
            {
                this.TagField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ItemWithPermanentId", Namespace="http://schemas.autodesk.example/ws/DesktopConnectorService/v7")]
    internal class ItemWithPermanentId : object
    {
        
        private Item ItemField;
        
        private Result ItemResultField;
        
        private string PermanentIdField;
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal Item Item
        {
            get
            {
                return this.ItemField;
            }
            set
            {
                this.ItemField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal Result ItemResult
        {
            get
            {
                return this.ItemResultField;
            }
            set
            {
                this.ItemResultField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string PermanentId
        {
            get
            {
                return this.PermanentIdField;
            }
            set
            {
                this.PermanentIdField = value;
            }
        }
    }


    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ItemIdWithPermanentId", Namespace="http://schemas.autodesk.example/ws/DesktopConnectorService/v7")]
    internal class ItemIdWithPermanentId : object
    {
        
        private ItemId ItemIdField;
        
        private Result ItemResultField;
        
        private string PermanentIdField;
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal ItemId ItemId
        {
            get
            {
                return this.ItemIdField;
            }
            set
            {
                this.ItemIdField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal Result ItemResult
        {
            get
            {
                return this.ItemResultField;
            }
            set
            {
                this.ItemResultField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string PermanentId
        {
            get
            {
                return this.PermanentIdField;
            }
            set
            {
                this.PermanentIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ItemWithWorkspace", Namespace="http://schemas.autodesk.example/ws/DesktopConnectorService/v7")]
    internal class ItemWithWorkspace : object
    {
        
        private Item ItemField;
        
        private Result ItemResultField;
        
        private string WorkspacePathField;
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal Item Item
        {
            get
            {
                return this.ItemField;
            }
            set
            {
                this.ItemField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal Result ItemResult
        {
            get
            {
                return this.ItemResultField;
            }
            set
            {
                this.ItemResultField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string WorkspacePath
        {
            get
            {
                return this.WorkspacePathField;
            }
            set
            {
                this.WorkspacePathField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="CommandResult", Namespace="http://schemas.autodesk.example/ws/DesktopConnectorService/v7")]
    internal class CommandResult : object
    {
        
        private bool IsFullReloadRequiredField;
        
        private Item[] ItemsCreatedField;
        
        private Item[] ItemsDeletedField;
        
        private Item[] ItemsRequiringRefreshField;
        
        private Item[] ItemsUpdatedField;
        
        private CommandStatus StatusField;
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal bool IsFullReloadRequired
        {
            get
            {
                return this.IsFullReloadRequiredField;
            }
            set
            {
                this.IsFullReloadRequiredField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal Item[] ItemsCreated
        {
            get
            {
                return this.ItemsCreatedField;
            }
            set
            {
                this.ItemsCreatedField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal Item[] ItemsDeleted
        {
            get
            {
                return this.ItemsDeletedField;
            }
            set
            {
                this.ItemsDeletedField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal Item[] ItemsRequiringRefresh
        {
            get
            {
                return this.ItemsRequiringRefreshField;
            }
            set
            {
                this.ItemsRequiringRefreshField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal Item[] ItemsUpdated
        {
            get
            {
                return this.ItemsUpdatedField;
            }
            set
            {
                this.ItemsUpdatedField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal CommandStatus Status
        {
            get
            {
                return this.StatusField;
            }
            set
            {
                this.StatusField = value;
            }
        }
    }
}
