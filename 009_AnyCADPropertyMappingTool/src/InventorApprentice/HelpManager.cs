/*
 * Declares the COM dispatch interface the view model uses to register a help context and later
 * show it.
 */
namespace InventorApprentice
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Reflection;

    [Guid("9C88D3AA-C3EB-11D3-B79E-0060B0F159EF"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), DefaultMember("Type")]
    public interface HelpManager
    {
        /// <summary>
        /// Shows help for the help file name and context id given here.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x03003404)]
        void DisplayHelpContext([MarshalAs(UnmanagedType.BStr), In] string FileName, [In] int Context);
        /// <summary>
        /// Links the context string to the file name and id, so DisplayHelpContext can find it
        /// later.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x03003407)]
        void RegisterHelpContext([MarshalAs(UnmanagedType.BStr), In] string FileName, [In] int Context, [In, MarshalAs(UnmanagedType.BStr)] string ContextString);
    }
}
