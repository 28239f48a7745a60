namespace Autodesk.DesktopConnector.API.Proxies {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.Flags()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DropEffect", Namespace="http://schemas.autodesk.com/ws/DesktopConnectorService/v7")]
    internal enum DropEffect {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Copy = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Move = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Link = 4,
    }
}
