namespace Autodesk.DesktopConnector.API.InfoProxies {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RunningState", Namespace="http://schemas.autodesk.com/ws/AutodeskDriveInformationService/v1")]
    internal enum RunningState {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Running = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ForcedUpdate = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OptionalUpdate = 3,
    }
}
