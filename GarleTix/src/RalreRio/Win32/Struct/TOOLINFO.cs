/*
 * A managed mirror of the Win32 tooltip TOOLINFO structure, whose constructor fills in the size
 * and flags and zeroes every handle, pointer and rectangle.
 */
using System;
using System.Runtime.InteropServices;

namespace RalreRio.Win32.Struct
{
    internal struct TOOLINFO
    {
        public int cbSize;
        public int uFlags;
        public IntPtr hwnd;
        public IntPtr uId;
        public RECT rect;
        public IntPtr hinst;
        public IntPtr lpszText;
        public IntPtr lParam;

        internal TOOLINFO(int flags)
        {
            // Marshal.SizeOf gives the marshaled size, so cbSize stays correct when the IntPtr
            // fields change width between 32- and 64-bit processes.
            cbSize = Marshal.SizeOf(typeof(TOOLINFO));
            uFlags = flags;
            hwnd = IntPtr.Zero;
            uId = IntPtr.Zero;
            rect = new RECT(0, 0, 0, 0);
            hinst = IntPtr.Zero;
            lpszText = IntPtr.Zero;
            lParam = IntPtr.Zero;
        }
    }
}
