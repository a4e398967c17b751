/*
 * Lays out the native URL-components record field for field, with sequential layout and Unicode
 * strings, so it can be marshaled to native URL routines. Each URL part is a string paired with a
 * length, alongside the scheme number and port. Init must run before the record is passed on: it
 * writes dwStructSize and resets every other field to empty or zero.
 */
using System.Runtime.InteropServices;

namespace ServerHelper
{
    ///////////////////////////////////////////////////////////////////////////////
    //struct UrlComponents
    ///////////////////////////////////////////////////////////////////////////////
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    struct URL_COMPONENTS
    {
        /// <summary>
        /// Set by Init to the unmanaged size of the whole record, as the native structure
        /// convention requires.
        /// </summary>
        public uint dwStructSize;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string lpszScheme;
        public uint dwSchemeLength;
        /// <summary>
        /// Numeric scheme code, kept apart from the scheme text in lpszScheme.
        /// </summary>
        public int nScheme;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string lpszHostName;
        public uint dwHostNameLength;
        public ushort nPort;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string lpszUserName;
        public uint dwUserNameLength;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string lpszPassword;
        public uint dwPasswordLength;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string lpszUrlPath;
        public uint dwUrlPathLength;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string lpszExtraInfo;
        public uint dwExtraInfoLength;

        public void Init()
        {
            // Marshal.SizeOf measures the unmanaged layout, where each LPWStr field is a pointer,
            // so the value is not the managed size.
            dwStructSize = (uint)Marshal.SizeOf(typeof(URL_COMPONENTS));
            // Every string starts empty and every length starts at zero, so no part of the URL
            // carries over from an earlier use of the record.
            lpszScheme = string.Empty;
            dwSchemeLength = 0;
            nScheme = 0;
            lpszHostName = string.Empty;
            dwHostNameLength = 0;
            nPort = 0;
            lpszUserName = string.Empty;
            dwUserNameLength = 0;
            lpszPassword = string.Empty;
            dwPasswordLength = 0;
            lpszUrlPath = string.Empty;
            dwUrlPathLength = 0;
            lpszExtraInfo = string.Empty;
            dwExtraInfoLength = 0;
        }
    }
}
