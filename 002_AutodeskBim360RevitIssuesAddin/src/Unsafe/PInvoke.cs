/*
 * Declares two user32 imports: PostMessage, which queues a message for a window and returns
 * without waiting, and UnhookWindowsHookEx, which removes a hook installed earlier.
 */
using System;
using System.Runtime.InteropServices;

#pragma warning disable CA1401 // P/Invoke method should not be visible

namespace Autodesk.Bim360.Revit.Issues.Addin.Unsafe;

internal static class PInvoke
{
    [DllImport("user32.dll")]
    public static extern bool PostMessage(IntPtr hWnd, uint msg, uint wParam, uint lParam);

    [DllImport("user32.dll")]
    public static extern bool UnhookWindowsHookEx(IntPtr hhk);
}
