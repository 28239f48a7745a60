/*
 * Owns the hook handle that MouseHook gets from SetWindowsHookEx; disposing it removes the hook
 * through UnhookWindowsHookEx, and a zero or minus-one handle is never released.
 */
using System.Runtime.ConstrainedExecution;
using Autodesk.Bim360.Revit.Issues.Addin.Unsafe;
using Microsoft.Win32.SafeHandles;

namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.MouseHandling
{
    internal class SafeMouseHookHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        public SafeMouseHookHandle() : base(true)
        {
        }

        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        protected override bool ReleaseHandle()
        {
            return PInvoke.UnhookWindowsHookEx(handle);
        }
    }
}
