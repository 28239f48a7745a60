/*
 * Declares the file interface that COM creates through IpjFileClass, with file events.
 */
namespace IPJPROJECTTREELib
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("4BCF8A9F-A4F4-489B-95E2-C75CD319A3B9"), CoClass(typeof(IpjFileClass))]
    public interface IpjFile : IIpjFile, _IIpjFileEvents_Event
    {
    }
}
