/*
 * Declares the COM dispatch interface that leads from the Apprentice server to the active design
 * project.
 */
namespace InventorApprentice
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Reflection;

    [ComImport, Guid("4A60CB5E-1EE8-4180-A801-194704F3021E"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), DefaultMember("Type")]
    public interface DesignProjectManager
    {
        /// <summary>
        /// The returned object is marshaled as a COM interface.
        /// </summary>
        DesignProject ActiveDesignProject { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.PreserveSig), DispId(0x03010F02)] get; }
    }
}
