using System.Runtime.InteropServices;

namespace IPJPROJECTLISTLib
{
    //
    // Coclass interface of the control: the primary interface and its events, created through IpjProjectListCtrlClass
    //
    [ComImportAttribute()]
    [System.Runtime.InteropServices.Guid("81CF31AD-36CB-11D4-9D09-00C04F8EFDB5")]
    [System.Runtime.InteropServices.CoClass(typeof(IpjProjectListCtrlClass))]
    public interface IpjProjectListCtrl : IIpjProjectListCtrl, _IIpjProjectListCtrlEvents_Event
    {
    }
}
