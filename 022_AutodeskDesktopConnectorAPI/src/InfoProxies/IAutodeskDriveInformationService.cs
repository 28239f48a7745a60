namespace Autodesk.DesktopConnector.API.InfoProxies {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://schemas.autodesk.com/ws/AutodeskDriveInformationService/v1", ConfigurationName="Autodesk.DesktopConnector.API.InfoProxies.IAutodeskDriveInformationService")]
    internal interface IAutodeskDriveInformationService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/AutodeskDriveInformationService/v1/IAutodeskDriveIn" +
            "formationService/Discover", ReplyAction="http://schemas.autodesk.com/ws/AutodeskDriveInformationService/v1/IAutodeskDriveIn" +
            "formationService/DiscoverResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Autodesk.DesktopConnector.API.InfoProxies.ProviderFault), Action="http://schemas.autodesk.com/ws/AutodeskDriveInformationService/v1/IAutodeskDriveInformationService/D" +
            "iscoverProviderFaultFault", Name="ProviderFault", Namespace="http://schemas.datacontract.org/2004/07/Comet.Server.Core.Service")]
        [System.ServiceModel.FaultContractAttribute(typeof(Autodesk.DesktopConnector.API.InfoProxies.CometFault), Action="http://schemas.autodesk.com/ws/AutodeskDriveInformationService/v1/IAutodeskDriveInformationService/Discove" +
            "rCometFaultFault", Name="CometFault", Namespace="http://schemas.datacontract.org/2004/07/Comet.Server.Core.Service")]
        Autodesk.DesktopConnector.API.InfoProxies.AutodeskDriveServiceInformation Discover();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.autodesk.com/ws/AutodeskDriveInformationService/v1/IAutodeskDriveIn" +
            "formationService/Discover", ReplyAction="http://schemas.autodesk.com/ws/AutodeskDriveInformationService/v1/IAutodeskDriveIn" +
            "formationService/DiscoverResponse")]
        System.Threading.Tasks.Task<Autodesk.DesktopConnector.API.InfoProxies.AutodeskDriveServiceInformation> DiscoverAsync();
    }
}
