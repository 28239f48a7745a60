namespace Autodesk.DesktopConnector.API.InfoProxies {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProviderFault", Namespace="http://schemas.datacontract.org/2004/07/Comet.Server.Core.Service")]
    internal class ProviderFault {
        
        private string DetailsField;
        
        private string ExpectedErrorCodeField;
        
        private string ExpectedErrorSourceField;
        
        private bool IsAuthenticationFaultField;
        
        private string ProviderField;
        
        private string ReasonField;
        
        private bool UserCancelledAuthenticationField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Details {
            get {
                return this.DetailsField;
            }
            set {
                this.DetailsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ExpectedErrorCode {
            get {
                return this.ExpectedErrorCodeField;
            }
            set {
                this.ExpectedErrorCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ExpectedErrorSource {
            get {
                return this.ExpectedErrorSourceField;
            }
            set {
                this.ExpectedErrorSourceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool IsAuthenticationFault {
            get {
                return this.IsAuthenticationFaultField;
            }
            set {
                this.IsAuthenticationFaultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Provider {
            get {
                return this.ProviderField;
            }
            set {
                this.ProviderField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Reason {
            get {
                return this.ReasonField;
            }
            set {
                this.ReasonField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool UserCancelledAuthentication {
            get {
                return this.UserCancelledAuthenticationField;
            }
            set {
                this.UserCancelledAuthenticationField = value;
            }
        }
    }
}
