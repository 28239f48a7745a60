namespace Autodesk.DesktopConnector.API.Proxies {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FeatureAvailability", Namespace="http://schemas.autodesk.com/ws/DesktopConnectorService/v7")]
    internal enum FeatureAvailability {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Hidden = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Disabled = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Enabled = 2,
    }
}
