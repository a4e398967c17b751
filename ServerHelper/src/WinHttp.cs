using System;
using System.Runtime.InteropServices;

namespace ServerHelper
{
    /// <summary>
    /// winhttp.dll 的 P/Invoke 声明（只含 WinHttpWrapper 调用的函数，宽字符版本）。
    /// </summary>
    internal static class WinHttp
    {
        private const string DLL = "winhttp.dll";

        [DllImport(DLL, CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        public static extern IntPtr WinHttpOpen(string pszAgentW, uint dwAccessType, string pszProxyW, string pszProxyBypassW, uint dwFlags);

        [DllImport(DLL, CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        public static extern bool WinHttpCloseHandle(IntPtr hInternet);

        [DllImport(DLL, CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        public static extern bool WinHttpSetTimeouts(IntPtr hInternet, int nResolveTimeout, int nConnectTimeout, int nSendTimeout, int nReceiveTimeout);

        [DllImport(DLL, CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        public static extern IntPtr WinHttpConnect(IntPtr hSession, string pswzServerName, ushort nServerPort, uint dwReserved);

        [DllImport(DLL, CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        public static extern IntPtr WinHttpOpenRequest(IntPtr hConnect, string pwszVerb, string pwszObjectName, string pwszVersion, string pwszReferrer, string ppwszAcceptTypes, uint dwFlags);

        [DllImport(DLL, CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        public static extern bool WinHttpAddRequestHeaders(IntPtr hRequest, string lpszHeaders, uint dwHeadersLength, uint dwModifiers);

        [DllImport(DLL, CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        public static extern bool WinHttpSetOption(IntPtr hInternet, uint dwOption, byte[] lpBuffer, uint dwBufferLength);

        [DllImport(DLL, CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        public static extern bool WinHttpSendRequest(IntPtr hRequest, string lpszHeaders, uint dwHeadersLength, IntPtr lpOptional, uint dwOptionalLength, uint dwTotalLength, uint dwContext);

        [DllImport(DLL, CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        public static extern bool WinHttpWriteData(IntPtr hRequest, byte[] lpBuffer, uint dwNumberOfBytesToWrite, ref uint lpdwNumberOfBytesWritten);

        [DllImport(DLL, CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        public static extern bool WinHttpReceiveResponse(IntPtr hRequest, uint lpReserved);

        [DllImport(DLL, CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        public static extern bool WinHttpQueryHeaders(IntPtr hRequest, uint dwInfoLevel, string pwszName, [Out] byte[] lpBuffer, ref uint lpdwBufferLength, ref uint lpdwIndex);

        [DllImport(DLL, CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        public static extern bool WinHttpQueryDataAvailable(IntPtr hRequest, ref uint lpdwNumberOfBytesAvailable);

        [DllImport(DLL, CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        public static extern bool WinHttpReadData(IntPtr hRequest, [Out] byte[] lpBuffer, uint dwNumberOfBytesToRead, ref uint lpdwNumberOfBytesRead);

        [DllImport(DLL, CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        public static extern bool WinHttpGetIEProxyConfigForCurrentUser(ref WINHTTP_CURRENT_USER_IE_PROXY_CONFIG pProxyConfig);

        /// <summary>
        /// Mono cannot marshal the StringBuilder field of WINHTTP_AUTOPROXY_OPTIONS (its wrapper never
        /// finishes compiling), so the options go to the native call in a same-layout copy.
        /// </summary>
        public static bool WinHttpGetProxyForUrl(IntPtr hSession, string lpcwszUrl, ref WINHTTP_AUTOPROXY_OPTIONS pAutoProxyOptions, ref WINHTTP_PROXY_INFO pProxyInfo)
        {
            AUTOPROXY_OPTIONS options = new AUTOPROXY_OPTIONS();
            options.dwFlags = pAutoProxyOptions.dwFlags;
            options.dwAutoDetectFlags = pAutoProxyOptions.dwAutoDetectFlags;
            options.lpszAutoConfigUrl = pAutoProxyOptions.lpszAutoConfigUrl;
            options.dwReserved = pAutoProxyOptions.dwReserved;
            options.fAutoLogonIfChallenged = pAutoProxyOptions.fAutoLogonIfChallenged;
            return WinHttpGetProxyForUrl(hSession, lpcwszUrl, ref options, ref pProxyInfo);
        }

        [DllImport(DLL, CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        private static extern bool WinHttpGetProxyForUrl(IntPtr hSession, string lpcwszUrl, ref AUTOPROXY_OPTIONS pAutoProxyOptions, ref WINHTTP_PROXY_INFO pProxyInfo);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct AUTOPROXY_OPTIONS
        {
            public uint dwFlags;
            public uint dwAutoDetectFlags;
            public string lpszAutoConfigUrl;
            public IntPtr lpvReserved;
            public uint dwReserved;
            [MarshalAs(UnmanagedType.Bool)]
            public bool fAutoLogonIfChallenged;
        }
    }
}
