/*
 * Win32 mouse message and hook codes held as IntPtr values, so they can be compared directly with
 * the pointer-sized arguments that a mouse hook procedure receives.
 */
using System;

namespace Autodesk.Bim360.Revit.Issues.Addin.Unsafe
{
    /// <remarks>https://msdn.microsoft.com/en-us/library/windows/desktop/ms644935.aspx</remarks>
    public static class WPARAM
    {
        /// <summary>
        /// HC_ACTION is a hook code for the code argument, not a message. The fields are static
        /// readonly because C# can't declare an IntPtr constant.
        /// </summary>
        public static readonly IntPtr HC_ACTION = new IntPtr(0);
        public static readonly IntPtr WM_LBUTTONDOWN = new IntPtr(0x0201);
        public static readonly IntPtr WM_LBUTTONUP = new IntPtr(0x0202);
        public static readonly IntPtr WH_MOUSEMOVE = new IntPtr(0x0200);
        public static readonly IntPtr WM_LBUTTONDBLCLK = new IntPtr(0x0203);
        public static readonly IntPtr WM_RBUTTONDOWN = new IntPtr(0x0204);
        public static readonly IntPtr WM_RBUTTONUP = new IntPtr(0x0205);
        public static readonly IntPtr WM_RBUTTONDBLCLK = new IntPtr(0x0206);
        public static readonly IntPtr WM_MBUTTONDOWN = new IntPtr(0x0207);
        public static readonly IntPtr WM_MBUTTONUP = new IntPtr(0x0208);
        public static readonly IntPtr WM_MBUTTONDBLCLK = new IntPtr(0x0209);
        public static readonly IntPtr WM_MOUSEWHEEL = new IntPtr(0x020A);
    }
}
