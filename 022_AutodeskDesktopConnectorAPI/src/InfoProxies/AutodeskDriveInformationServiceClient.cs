namespace Autodesk.DesktopConnector.API.InfoProxies {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal class AutodeskDriveInformationServiceClient : System.ServiceModel.ClientBase<IAutodeskDriveInformationService>, IAutodeskDriveInformationService, System.IDisposable {
        
        public AutodeskDriveInformationServiceClient() : 
                base(AutodeskDriveInformationServiceClient.GetDefaultBinding(), AutodeskDriveInformationServiceClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.NetNamedPipeBinding_IAutodeskDriveInformationService.ToString();
        }
        
        public AutodeskDriveInformationServiceClient(EndpointConfiguration endpointConfiguration) : 
                base(AutodeskDriveInformationServiceClient.GetBindingForEndpoint(endpointConfiguration), AutodeskDriveInformationServiceClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public AutodeskDriveInformationServiceClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(AutodeskDriveInformationServiceClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public AutodeskDriveInformationServiceClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(AutodeskDriveInformationServiceClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public AutodeskDriveInformationServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public AutodeskDriveServiceInformation Discover() {
            return base.Channel.Discover();
        }
        
        public System.Threading.Tasks.Task<AutodeskDriveServiceInformation> DiscoverAsync() {
            return base.Channel.DiscoverAsync();
        }

        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        public enum EndpointConfiguration {
            
            NetNamedPipeBinding_IAutodeskDriveInformationService,
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.NetNamedPipeBinding_IAutodeskDriveInformationService)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = 2147483647;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.None;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.NetNamedPipeBinding_IAutodeskDriveInformationService)) {
                return new System.ServiceModel.EndpointAddress("net.pipe://localhost/Autodesk/InformationService/v1");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return AutodeskDriveInformationServiceClient.GetBindingForEndpoint(EndpointConfiguration.NetNamedPipeBinding_IAutodeskDriveInformationService);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return AutodeskDriveInformationServiceClient.GetEndpointAddress(EndpointConfiguration.NetNamedPipeBinding_IAutodeskDriveInformationService);
        }
        
        void System.IDisposable.Dispose() {
            this.Dispose(true);
        }
        
        ~AutodeskDriveInformationServiceClient() {
            this.Dispose(false);
        }
        
        internal static AutodeskDriveInformationServiceClient CreateInstance() {
            AutodeskDriveInformationServiceClient result = new AutodeskDriveInformationServiceClient(new System.ServiceModel.BasicHttpBinding() {
                        ReaderQuotas = {
                            MaxStringContentLength = 2147483647,
                        },
                        MaxReceivedMessageSize = 2147483647,
                        MaxBufferSize = 2147483647,
                        MaxBufferPoolSize = 2147483647,
                        Namespace = "http://schemas.autodesk.com/ws/AutodeskDriveInformationService/v1",
                        SendTimeout = System.TimeSpan.MaxValue,
                        ReceiveTimeout = System.TimeSpan.MaxValue,
                        OpenTimeout = System.TimeSpan.MaxValue,
                        CloseTimeout = System.TimeSpan.MaxValue,
                    }, Autodesk.DesktopConnector.API.Utils.ServiceAddress.For("net.pipe://localhost/Autodesk/InformationService/v1"));
            if ((result.Channel is System.ServiceModel.IContextChannel contextChannel)) {
                contextChannel.OperationTimeout = System.TimeSpan.MaxValue;
            }
            
            return result;
        }
        
        protected virtual void Dispose(bool disposing) {
            if ((disposing != true)) {
                return;
            }
            
            bool closed = this.State == System.ServiceModel.CommunicationState.Closed;
            try {
                if ((closed != true)) {
                    if ((this.State != System.ServiceModel.CommunicationState.Faulted)) {
                        this.Close();
                        closed = true;
                    }
                }
            }
            finally {
                if ((closed != true)) {
                    this.Abort();
                }
            }
        }
    }
}
