namespace Autodesk.DesktopConnector.API.InfoProxies {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AutodeskDriveServiceInformation", Namespace="http://schemas.autodesk.com/ws/AutodeskDriveInformationService/v1")]
    internal class AutodeskDriveServiceInformation {
        
        private int CurrentMinorVersionField;
        
        private int CurrentVersionField;
        
        private int MinimumVersionField;
        
        private RunningState RunningStateField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int CurrentMinorVersion {
            get {
                return this.CurrentMinorVersionField;
            }
            set {
                this.CurrentMinorVersionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int CurrentVersion {
            get {
                return this.CurrentVersionField;
            }
            set {
                this.CurrentVersionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int MinimumVersion {
            get {
                return this.MinimumVersionField;
            }
            set {
                this.MinimumVersionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal RunningState RunningState {
            get {
                return this.RunningStateField;
            }
            set {
                this.RunningStateField = value;
            }
        }
    }
}
