namespace Autodesk.DesktopConnector.API.Proxies {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ChildOptions", Namespace="http://schemas.autodesk.com/ws/DesktopConnectorService/v7")]
    internal enum ChildOptions {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContainersOnly = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = 2,
    }
}
