/*
 * Declares the tree-control interface that COM creates through IpjProjectTreeCtrlClass, together
 * with its control events.
 */
namespace IPJPROJECTTREELib
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("BE3B2BA2-3165-11D4-9D04-00C04F8EFDB5"), CoClass(typeof(IpjProjectTreeCtrlClass))]
    public interface IpjProjectTreeCtrl : IIpjProjectTreeCtrl, _IIpjProjectTreeCtrlEvents_Event
    {
    }
}
