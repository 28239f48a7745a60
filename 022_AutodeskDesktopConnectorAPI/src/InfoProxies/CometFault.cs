namespace Autodesk.DesktopConnector.API.InfoProxies {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CometFault", Namespace="http://schemas.datacontract.org/2004/07/Comet.Server.Core.Service")]
    internal class CometFault {
        
        private string DetailsField;
        
        private string ExpectedErrorCodeField;
        
        private string ExpectedErrorSourceField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Details {
            get {
                return this.DetailsField;
            }
            set {
                if ((object.ReferenceEquals(this.DetailsField, value) != true)) {
                    this.DetailsField = value;
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ExpectedErrorCode {
            get {
                return this.ExpectedErrorCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ExpectedErrorCodeField, value) != true)) {
                    this.ExpectedErrorCodeField = value;
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ExpectedErrorSource {
            get {
                return this.ExpectedErrorSourceField;
            }
            set {
                if ((object.ReferenceEquals(this.ExpectedErrorSourceField, value) != true)) {
                    this.ExpectedErrorSourceField = value;
                }
            }
        }
    }
}
