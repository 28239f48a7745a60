using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Text;
using Autodesk.Bim360.Revit.Issues.Addin.Unsafe;
using static Autodesk.Bim360.Revit.Issues.Addin.Unsafe.PInvoke;

namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.MouseHandling
{
    /// <summary>
    /// Provides a managed wrapper around mouse events on the Revit main view.
    /// </summary>
    [SuppressMessage("Design", "CA1063:Implement IDisposable Correctly", Justification = "This class has no finalizer.")]
    [SuppressMessage("Reliability", "CA2000:Dispose objects before losing scope", Justification = "Ownership of this resource is moved to _safeHandle")]
    public sealed class MouseHook : IMouseHook, IDisposable
    {
        private readonly SafeMouseHookHandle _safeHandle;
        private HookProc _mouseHookDelegate;

        public event EventHandler<MousePointerEventArgs> LeftDown;

        public event EventHandler<MousePointerEventArgs> LeftUp;

        /// <summary>
        /// Initializes a new instance of the <see cref="MouseHook"/> class.
        /// </summary>
        public MouseHook()
        {
            _mouseHookDelegate = MouseProc;
            // ReSharper disable once RedundantCast - We want to ensure this is the right uint type. This cast also works around a bug with the static analysis.
            _safeHandle = PInvoke.SetWindowsHookEx(HookType.WH_MOUSE, _mouseHookDelegate, IntPtr.Zero, (uint)PInvoke.GetCurrentThreadId());
        }

        private IntPtr MouseProc(int nCode, IntPtr wParam, ref MOUSEHOOKSTRUCT lParam)
        {
            if (nCode == (IntPtr)WPARAM.HC_ACTION)
            {
                var windowFromPoint = PInvoke.WindowFromPoint(lParam.pt);
                var sb = new StringBuilder { Capacity = 255 };
                PInvoke.RealGetWindowClass(windowFromPoint, sb, (uint)sb.Capacity);
                if (sb.ToString().StartsWith("afxframeorview", StringComparison.InvariantCultureIgnoreCase))
                {
                    if (wParam == WPARAM.WM_LBUTTONDOWN)
                    {
                        LeftDown?.Invoke(this, new MousePointerEventArgs(lParam.pt));
                    }
                    else if (wParam == WPARAM.WM_LBUTTONUP)
                    {
                        LeftUp?.Invoke(this, new MousePointerEventArgs(lParam.pt));
                    }
                }
            }

            return PInvoke.CallNextHookEx(_safeHandle, nCode, wParam, lParam);
        }

        /// <inheritdoc />
        public void Dispose()
        {
            // Uninstall the hook
            _safeHandle.Dispose();
            _mouseHookDelegate = null;
        }

        /// <summary>
        /// Event arguments for a <see cref="MouseHook"/>.
        /// </summary>
        public class MousePointerEventArgs : EventArgs
        {
            /// <summary>
            /// Gets the point of the event.
            /// </summary>
            public Point Point { get; }

            /// <summary>
            /// Initializes a new instance of the <see cref="MousePointerEventArgs"/> class.
            /// </summary>
            /// <param name="location">The location of the event.</param>
            public MousePointerEventArgs(Point location)
            {
                Point = location;
            }
        }
    }
}
