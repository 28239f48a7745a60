/*
 * Mirrors the Win32 mouse hook structure: cursor point, window handle, hit-test code and extra
 * info, with field-by-field equality.
 */
using System;
using System.Drawing;

namespace Autodesk.Bim360.Revit.Issues.Addin.Unsafe
{
    internal struct MOUSEHOOKSTRUCT : IEquatable<MOUSEHOOKSTRUCT>
    {
        public Point pt;
        public IntPtr hwnd;
        public uint wHitTestCode;
        public IntPtr dwExtraInfo;

        public bool Equals(MOUSEHOOKSTRUCT other) => Equals(this, other);
    }
}
