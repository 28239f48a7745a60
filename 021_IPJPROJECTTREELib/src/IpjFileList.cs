/*
 * Declares the file-list interface that COM creates through IpjFileListClass, with list events.
 */
namespace IPJPROJECTTREELib
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("D8A7B008-5B0E-11D4-9D34-00C04F8EFDB5"), CoClass(typeof(IpjFileListClass))]
    public interface IpjFileList : IIpjFileList, _IIpjFileListEvents_Event
    {
    }
}
