namespace IPJPROJECTTREELib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// A record of one change in a project file, as the file's OnFileChanged event and the tree's SelectedRecord hand it
    /// out; a dispatch interface, read late-bound (its dispids are in IpjFileRecordDispId).
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IpjFileRecord
    {
    }
}
