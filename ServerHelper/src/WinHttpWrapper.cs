/*
 * Sends one HTTP GET or POST through the native WinHTTP API and keeps the response status,
 * headers, cookies and body on the instance for the getters to read. A caller sets the URL, verb,
 * headers, cookies, body and timeouts, then calls SendHttpRequest. That method picks a proxy
 * strategy and runs DoSendHttpRequest, which opens or reuses the session handle, parses the URL,
 * opens connect and request handles, adds headers, cookies and proxy options, writes the body in
 * blocks, then reads status, headers and body. Proxy settings and the IE-proxy preference are
 * static, so every instance shares them. Failures are recorded as HRESULT-style codes in
 * m_dwLastError.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Collections.Generic;

namespace ServerHelper
{
    /// <summary>
    /// An instance carries one request's settings and the last response. Its session handle stays
    /// open across sends until Stop or the finalizer closes it.
    /// </summary>
    public class WinHttpWrapper
    {

        private const int S_OK = 0;
        /// <summary>
        /// Upper bound, in bytes, on each block SendPostData passes to WinHttpWriteData.
        /// </summary>
        private const uint CHUNK_TRANSFER_BLOCK_SIZE = 16384;
        private const uint FACILITY_WIN32 = 7;
        private const string HTTP_POST_VERB = "POST";
        private const string HTTP_GET_VERB = "GET";
        private const uint ERROR_PATH_NOT_FOUND = 0x3;
        private const uint ERROR_NOT_ENOUGH_MEMORY = 0x8;
        private const uint ERROR_INVALID_PARAMETER = 0x57;
        private const uint MAX_PATH = 260;
        private const uint INTERNET_SCHEME_HTTP = 1;
        private const uint INTERNET_SCHEME_HTTPS = 2;
        private const uint INTERNET_DEFAULT_PORT = 0;
        private const ushort INTERNET_DEFAULT_HTTP_PORT = 80;
        private const ushort INTERNET_DEFAULT_HTTPS_PORT = 443;
        private const uint WINHTTP_ADDREQ_FLAG_COALESCE_WITH_SEMICOLON = 0x01000000;
        private const uint WINHTTP_ADDREQ_FLAG_COALESCE_WITH_COMMA = 0x40000000;
        private const uint WINHTTP_ADDREQ_FLAG_COALESCE = 0x40000000;
        private const uint WINHTTP_DISABLE_REDIRECTS = 2;
        private const uint WINHTTP_FLAG_SECURE = 0x00800000;
        private const uint WINHTTP_FLAG_SECURE_PROTOCOL_SSL2 = 0x00000008;
        private const uint WINHTTP_FLAG_SECURE_PROTOCOL_SSL3 = 0x00000020;
        private const uint WINHTTP_FLAG_SECURE_PROTOCOL_TLS1 = 0x00000080;
        private const uint WINHTTP_FLAG_SECURE_PROTOCOL_TLS1_1 = 0x00000200;
        private const uint WINHTTP_FLAG_SECURE_PROTOCOL_TLS1_2 = 0x00000800;
        private const uint WINHTTP_FLAG_SECURE_PROTOCOL_ALL = (WINHTTP_FLAG_SECURE_PROTOCOL_SSL2 |
                                                               WINHTTP_FLAG_SECURE_PROTOCOL_SSL3 |
                                                               WINHTTP_FLAG_SECURE_PROTOCOL_TLS1);
        private const uint WINHTTP_ACCESS_TYPE_DEFAULT_PROXY = 0;
        private const uint WINHTTP_ACCESS_TYPE_NO_PROXY = 1;
        private const uint WINHTTP_ACCESS_TYPE_NAMED_PROXY = 3;
        private const uint WINHTTP_OPTION_PROXY = 38;
        private const uint WINHTTP_OPTION_DISABLE_FEATURE = 63;
        private const uint WINHTTP_OPTION_SECURE_PROTOCOLS = 84;
        private const uint WINHTTP_OPTION_PROXY_USERNAME = 0x00001002;
        private const uint WINHTTP_OPTION_PROXY_PASSWORD = 0x00001003;
        private const uint WINHTTP_AUTOPROXY_AUTO_DETECT = 0x00000001;
        private const uint WINHTTP_AUTOPROXY_CONFIG_URL = 0x00000002;
        private const uint WINHTTP_AUTO_DETECT_TYPE_DHCP = 0x00000001;
        /// <summary>
        /// These null string constants fill the native API's "none" string arguments and marshal as
        /// null pointers.
        /// </summary>
        private const string WINHTTP_NO_PROXY_NAME = null;
        private const string WINHTTP_NO_PROXY_BYPASS = null;
        private const string WINHTTP_NO_ADDITIONAL_HEADERS = null;
        private const string WINHTTP_NO_REQUEST_DATA = null;

        private string m_userAgent;
        private string m_url;
        private string m_httpVerb;
        /// <summary>
        /// The request body is either m_pPostData limited to m_ulPostDataLength bytes, or
        /// m_strPostData; a non-empty string takes precedence (see GetPostDataLength and
        /// GetPostData).
        /// </summary>
        private byte[] m_pPostData;
        private uint m_ulPostDataLength;
        private string m_strPostData;
        private string m_proxy;
        /// <summary>
        /// Only the constructor assigns this, to false, so the POST path in DoSendHttpRequest takes
        /// the content-length branch.
        /// </summary>
        private bool m_bChunkTransfer;
        /// <summary>
        /// Stop sets this and no method of the class clears it. Once set, every later body upload
        /// on this instance ends after its first block.
        /// </summary>
        private bool m_bUserStopped;
        /// <summary>
        /// Opened lazily by the first DoSendHttpRequest call and then reused by later sends on the
        /// same instance.
        /// </summary>
        private IntPtr m_sessionHandle;
        private byte[] m_responseData;
        private string m_responseHeaders;
        private string m_responseStatusCode;
        /// <summary>
        /// Response maps are keyed in lower case, except the one cookie name matched against the
        /// literal. They are never cleared between sends, so entries from an earlier response
        /// remain unless overwritten.
        /// </summary>
        private Dictionary<string, string> m_responseHeaderMap;
        private Dictionary<string, string> m_responseCookieMap;
        private Dictionary<string, string> m_requestHeaderMap;
        private Dictionary<string, string> m_requestCookieMap;
        private int m_resolveTimeout;
        private int m_connectTimeout;
        private int m_sendTimeout;
        private int m_receiveTimeout;
        /// <summary>
        /// Holds an HRESULT built by HRESULT_FROM_WIN32, or 0 when no failure has been recorded.
        /// </summary>
        private uint m_dwLastError;
        private bool m_bDisableRedirects;

        /// <summary>
        /// Static, so every instance shares it. It decides which proxy mode SendHttpRequest tries
        /// first in ptAuto, and it flips when only the other mode succeeds.
        /// </summary>
        private static bool USE_IE_PROXY = true;
        /// <summary>
        /// Static proxy configuration written by the static setters below; it applies to every
        /// instance's later sends.
        /// </summary>
        private static ProxyType m_proxyType = ProxyType.ptAuto;
        private static string m_proxyServer = string.Empty;
        private static string m_proxyUser = string.Empty;
        private static string m_proxyPassword = string.Empty;

        public WinHttpWrapper(string url, string httpVerb)
        {
            m_url = url;
            m_httpVerb = httpVerb;
            m_pPostData = null;
            m_ulPostDataLength = 0;
            m_strPostData = string.Empty;
            m_proxy = string.Empty;
            m_bChunkTransfer = false;
            m_bUserStopped = false;
            m_sessionHandle = IntPtr.Zero;
            m_responseData = null;
            m_responseHeaders = string.Empty;
            m_responseStatusCode = string.Empty;
            m_responseHeaderMap = new Dictionary<string, string>();
            m_responseCookieMap = new Dictionary<string, string>();
            m_requestHeaderMap = new Dictionary<string, string>();
            m_requestCookieMap = new Dictionary<string, string>();
            m_resolveTimeout = 0;
            // Timeouts are in milliseconds: connect and send default to 10000 and receive to
            // 60000.
            m_connectTimeout = 10000;
            m_sendTimeout = 10000;
            m_receiveTimeout = 60000;
            m_dwLastError = 0;
            m_bDisableRedirects = false;
            m_userAgent = string.Empty;
        }

        ~WinHttpWrapper()
        {
            // Stop zeroes the field after closing the handle, so this check prevents a second
            // close.
            if (m_sessionHandle != IntPtr.Zero)
            {
                WinHttp.WinHttpCloseHandle(m_sessionHandle);
            }
        }

        //Get Resposne cookie
        public void GetResponseCookie(ref Dictionary<string, string> mapCookie)
        {
            // The caller gets the live dictionary, not a copy; a later send on this instance keeps
            // adding to it.
            mapCookie = m_responseCookieMap;
        }

        //Set Request cookie
        public void SetRequestCookie(Dictionary<string, string> mapCookie)
        {
            // The caller's dictionary object itself is stored, so AddRequestCookies and later
            // sends use and modify that same object.
            m_requestCookieMap = mapCookie;
        }

        public void SetDisableRedirects(bool bDisableRedirects)
        {
            m_bDisableRedirects = bDisableRedirects;
        }

        public bool GetDisableRedirects()
        {
            return m_bDisableRedirects;
        }

        public void AddRequestHeaders(string strKey, string strValue)
        {
            // Keys are lowercased, so adding "Accept" and then "accept" leaves one entry holding
            // the second value.
            m_requestHeaderMap[strKey.ToLower()] = strValue;
        }
        public void SetHttpVerb(string strVerb)
        {
            m_httpVerb = strVerb;
        }

        public string GetUrl()
        {
            return m_url;
        }

        public void SetUrl(string strUrl)
        {
            m_url = strUrl;
        }

        public uint GetLastError()
        {
            return m_dwLastError;
        }

        public byte[] GetRawResponseData()
        {
            return m_responseData;
        }

        public uint GetRawResponseDataLength()
        {
            // Call only after a send has stored response data; the length is read straight from
            // the array.
            return (uint)m_responseData.Length;
        }

        public string GetResponseContent()
        {
            if (m_responseData == null) { return string.Empty; }
            // A leading UTF-8 byte order mark is skipped before decoding. For example, EF BB BF 41
            // yields "A" rather than a string starting with U+FEFF.
            if (m_responseData.Length >= 3
                &&
                m_responseData[0] == 0xEF
                &&
                m_responseData[1] == 0xBB
                &&
                m_responseData[2] == 0xBF
                )
            {
                UTF8Encoding encoding = new UTF8Encoding(false);
                return encoding.GetString(m_responseData, 3, m_responseData.Length - 3);
            }
            else
            {
                return Encoding.UTF8.GetString(m_responseData);
            }
        }

        public void AddRequestCookies(string strKey, string strValue)
        {
            // Only the name that matches this literal (ignoring case) keeps the caller's casing.
            // Every other cookie name is lowercased, matching how CrackHeaders and
            // GetResponseCookie key names.
            if (string.Compare(strKey, "X-EVRITRA-SESS-ID", true) == 0)
            {
                m_requestCookieMap[strKey] = strValue;
            }
            else
            {
                m_requestCookieMap[strKey.ToLower()] = strValue;
            }
        }

        public bool SendHttpRequest()
        {
            // With a manual proxy type the IE-proxy flag does not matter, so there is one attempt
            // and no fallback.
            if (GetProxyType() != ProxyType.ptAuto)
            {
                //Specified a proxy specification manually
                return DoSendHttpRequest(false);
            }
            m_dwLastError = 0;
            // In ptAuto, the first attempt uses whichever proxy mode last worked.
            if (DoSendHttpRequest(USE_IE_PROXY))
            {
                return true;
            }
            else
            {
                // Clearing the error means a failing second attempt leaves only its own error, not
                // the first attempt's.
                m_dwLastError = 0;
                if (DoSendHttpRequest(!USE_IE_PROXY))
                {
                    // The opposite mode worked, so the shared flag flips and the next
                    // SendHttpRequest on any instance tries this mode first.
                    USE_IE_PROXY = !USE_IE_PROXY;
                    return true;
                }
            }
            return false;
        }

        public bool SetPostData(byte[] data, uint dataSize)
        {
            // dataSize is unsigned, so this rejects only zero. SendPostData later sends dataSize
            // bytes, whatever data.Length is.
            if (data == null || dataSize <= 0)
            {
                return false;
            }
            else
            {
                // The array reference is stored, so changes the caller makes to it before sending
                // show up in the body.
                m_pPostData = data;
                m_ulPostDataLength = dataSize;
                return true;
            }
        }

        public bool SetPostStringData(string strPostData)
        {
            // A non-empty string here overrides any byte body set with SetPostData.
            m_strPostData = strPostData;
            return true;
        }

        public void Stop(bool bForce = true/*Default do force close*/)
        {
            // SendPostData checks this flag after each block it writes.
            m_bUserStopped = true;
            if (bForce && m_sessionHandle != IntPtr.Zero)
            {
                //Force to close the session handle to reduce timeout effection
                WinHttp.WinHttpCloseHandle(m_sessionHandle);
                // Zeroing the field makes the next DoSendHttpRequest open a fresh session and
                // keeps the finalizer from closing this handle again.
                m_sessionHandle = IntPtr.Zero;
            }
        }

        //Set timeout
        //  resolveTimeout: (# of milliseconds to wait) 
        //  connectTimeout (# of milliseconds to wait) 
        //  sendTimeout (# of milliseconds to wait) 
        //  receiveTimeout (# of milliseconds to wait)
        public void SetTimeouts(int resolveTimeout = 0, int connectTimeout = 60000, int sendTimeout = 60000, int receiveTimeout = 60000 * 1)
        {
            // The defaults here differ from the constructor's: calling SetTimeouts() with no
            // arguments sets connect and send to 60000 instead of 10000.
            this.m_resolveTimeout = resolveTimeout;
            this.m_connectTimeout = connectTimeout;
            this.m_sendTimeout = sendTimeout;
            this.m_receiveTimeout = receiveTimeout;
        }

        public uint GetStatusCode()
        {
            try
            {
                // The status text stored by RetrieveResponseStatusCode, such as "200", parses to
                // 200. An empty or non-numeric value returns 0.
                return uint.Parse(m_responseStatusCode);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public string GetResponseHeader(string strHeaderName)
        {
            // The lookup lowercases the name to match CrackHeaders. Set-Cookie lines go to the
            // cookie map, so they are never found here.
            if (m_responseHeaderMap.ContainsKey(strHeaderName.ToLower()))
            {
                return m_responseHeaderMap[strHeaderName.ToLower()];
            }
            else
            {
                return string.Empty;
            }
        }

        public string GetResponseCookie(string strCookieName)
        {
            // Uses the same casing rule as AddRequestCookies: only the literal name keeps its
            // case, so "SID" is looked up as "sid".
            string strTemName = string.Compare(strCookieName, "X-EVRITRA-SESS-ID", true) == 0 ? strCookieName : strCookieName.ToLower();
            if (m_responseCookieMap.ContainsKey(strTemName))
            {
                return m_responseCookieMap[strTemName];
            }
            else
            {
                return string.Empty;
            }
        }

        public void SetUserAgent(string strUserAgent)
        {
            // The agent string is read only when the session handle is first opened, so changing
            // it after a send has no effect until a new session is opened.
            m_userAgent = strUserAgent;
        }

        private string GetUserAgent()
        {
            return m_userAgent;
        }

        //Set Proxy type
        public static void SetProxyType(ProxyType pt)
        {
            // The setting is static, so it changes proxy behaviour for all instances, including
            // sends already configured.
            m_proxyType = pt;
        }

        private static ProxyType GetProxyType()
        {
            return m_proxyType;
        }

        /*
         * Set proxy server. 
         * Proxy server names must appear as host names and optional port numbers.
         * 
         * For example:
         * ----------PROXY--------------- 
         * w2ktest02:8081 - Uses proxy server w2ktest02 on port 8081. 
         * -----------------------------
         */
        public static void SetProxyServer(string strServer)
        {
            // When non-empty and the type is not ptDirect, DoSendHttpRequest sets this as a named
            // proxy on every request instead of trying IE proxy discovery.
            m_proxyServer = strServer;
        }
        private static string GetProxyServer()
        {
            return m_proxyServer;
        }

        public static void SetProxyUser(string strUser)
        {
            m_proxyUser = strUser;
        }
        private static string GetProxyUser()
        {
            return m_proxyUser;
        }

        public static void SetProxyPassword(string strPassword)
        {
            m_proxyPassword = strPassword;
        }
        private static string GetProxyPassword()
        {
            return m_proxyPassword;
        }

        private uint GetBlockSize()
        {
            return CHUNK_TRANSFER_BLOCK_SIZE;
        }
        private string HeaderMapToString(Dictionary<string, string> mapHeader)
        {
            // Builds "key:value" lines joined by CRLF with no trailing CRLF; {a:1, b:2} becomes
            // "a:1\r\nb:2".
            string strHeader = string.Empty;
            foreach (string key in mapHeader.Keys)
            {
                if (!string.IsNullOrEmpty(strHeader))
                {
                    strHeader += "\r\n";
                }
                strHeader += key;
                strHeader += ":";
                strHeader += mapHeader[key];
            }
            return strHeader;
        }
        private string CookieMapToString(Dictionary<string, string> mapCookie)
        {
            // Builds "k=v" pairs joined by ";" with no space; {a:1, b:2} becomes "a=1;b=2".
            string strCookie = string.Empty;
            foreach (string key in mapCookie.Keys)
            {
                if (!string.IsNullOrEmpty(strCookie))
                {
                    strCookie += ";";
                }
                strCookie += key;
                strCookie += "=";
                strCookie += mapCookie[key];
            }
            return strCookie;
        }

        private uint HRESULT_FROM_WIN32(uint x)
        {
            // Maps a Win32 code into the Win32 facility with the failure bit set;
            // ERROR_INVALID_PARAMETER 0x57 becomes 0x80070057. Zero stays zero, meaning success.
            if (x > 0)
            {
                return (uint)(((x) & 0x0000FFFF) | (FACILITY_WIN32 << 16) | 0x80000000);
            }
            else
            {
                return x;
            }
        }

        //https://msdn.microsoft.com/en-us/library/sww4dy9z.aspx
        private uint AtlHresultFromLastError()
        {
            // Reads the error saved by the last platform-invoke call that recorded one, so it must
            // run right after the failing call.
            return HRESULT_FROM_WIN32((uint)Marshal.GetLastWin32Error());
        }

        private bool FAILED(uint hr)
        {
            // The value is read as signed, so any code with the high bit set, such as 0x80070057,
            // counts as a failure.
            return ((int)(hr) < 0);
        }
        private bool SUCCEEDED(uint hr)
        {
            return ((int)(hr) >= 0);
        }

        private uint GetPostDataLength()
        {
            // The length is the string's byte count under Encoding.Default, which is the same
            // encoding GetPostData uses, so the content-length header matches the bytes actually
            // sent.
            if (!string.IsNullOrEmpty(m_strPostData))
            {
                if (m_strPostData.Length > 0) { return (uint)Encoding.Default.GetByteCount(m_strPostData); }
                else { return m_ulPostDataLength; }
            }
            else
            {
                return m_ulPostDataLength;
            }
        }
        private byte[] GetPostData()
        {
            // Encodes the string afresh on each call. When the string is empty, the stored byte
            // array is returned.
            if (m_strPostData.Length > 0)
            {
                return Encoding.Default.GetBytes(m_strPostData);
            }
            else
            {
                return m_pPostData;
            }
        }

        bool CrackUrl(ref string strHost, ref string strUrlPath, ref ushort nPort, ref uint nScheme)
        {
            bool bRet = false;
            int nSchemeIndex = m_url.IndexOf(':');
            if (nSchemeIndex > 0)
            {
                string urlScheme = m_url.Substring(0, nSchemeIndex);

                if (string.Compare(urlScheme, "http", true) == 0)
                {
                    nPort = INTERNET_DEFAULT_HTTP_PORT;
                    nScheme = INTERNET_SCHEME_HTTP;
                }
                else if (string.Compare(urlScheme, "https", true) == 0)
                {
                    nPort = INTERNET_DEFAULT_HTTPS_PORT;
                    nScheme = INTERNET_SCHEME_HTTPS;
                }
                else
                {
                    // Any scheme other than http or https, compared without case, fails the parse.
                    return bRet;
                }
                // This skips exactly three characters after the colon, on the assumption that they
                // are "://".
                string urlAddr = m_url.Substring(nSchemeIndex + 3);//skip //
                nSchemeIndex = urlAddr.IndexOf('/');
                if (nSchemeIndex < 0) { nSchemeIndex = urlAddr.Length; urlAddr += "/"; }
                if (nSchemeIndex > 0)
                {
                    strHost = urlAddr.Substring(0, nSchemeIndex);
                    strUrlPath = urlAddr.Substring(nSchemeIndex);
                    // A port after the host (outside an IPv6 literal's brackets) replaces the
                    // scheme's default port.
                    int nPortIndex = strHost.LastIndexOf(':');
                    // For "[::1]:8080" the last colon (5) is after ']' (4), so 8080 is used. For
                    // "[::1]" the colon (3) is before ']' (4), so the default port stays. With no
                    // colon and no bracket, both indexes are -1 and the default port stays.
                    if (nPortIndex > strHost.LastIndexOf(']'))
                    {
                        // A non-numeric or out-of-range port, such as "host:99999", fails the
                        // parse.
                        if (!ushort.TryParse(strHost.Substring(nPortIndex + 1), out nPort)) { return bRet; }
                        strHost = strHost.Substring(0, nPortIndex);
                    }
                    bRet = true;
                }
            }//if(nSchemeIndex > 0)
            return bRet;
        }

        private void AddAdditionalHeaders(IntPtr hRequest)
        {
            if (m_requestHeaderMap.Count > 0)
            {
                string strAdditionalHeader = HeaderMapToString(m_requestHeaderMap);
                // The length passed is in characters. A failure is recorded but does not stop the
                // request.
                if (!WinHttp.WinHttpAddRequestHeaders(hRequest, strAdditionalHeader, (uint)strAdditionalHeader.Length,
                WINHTTP_ADDREQ_FLAG_COALESCE_WITH_SEMICOLON))
                {
                    m_dwLastError = AtlHresultFromLastError();
                }
            }
        }

        private void AddAdditionalCookies(IntPtr hRequest)
        {
            if (m_requestCookieMap.Count > 0)
            {
                // Sends a single header such as "Cookie: a=1;b=2" built from every entry in the
                // request cookie map.
                string strAdditionalHeader = "Cookie: ";
                strAdditionalHeader += CookieMapToString(m_requestCookieMap);
                if (!WinHttp.WinHttpAddRequestHeaders(hRequest, strAdditionalHeader, (uint)strAdditionalHeader.Length,
                WINHTTP_ADDREQ_FLAG_COALESCE_WITH_SEMICOLON))
                {
                    m_dwLastError = AtlHresultFromLastError();
                }
            }
        }
        private byte[] StructToBytes(object structObj)
        {
            // Copies the struct's unmanaged layout into a byte array; string fields appear there
            // as the pointers StructureToPtr produced. fDeleteOld is false because the buffer was
            // just allocated and holds nothing to free.
            int size = Marshal.SizeOf(structObj);
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(structObj, buffer, false);
                byte[] bytes = new byte[size];
                Marshal.Copy(buffer, bytes, 0, size);
                return bytes;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        private void SetIEProxy(IntPtr hRequest)
        {
            WINHTTP_CURRENT_USER_IE_PROXY_CONFIG proxy = new WINHTTP_CURRENT_USER_IE_PROXY_CONFIG();
            // Reads the current user's IE proxy settings. A configuration script URL takes
            // priority over a fixed proxy; if neither is present, no proxy option is set on the
            // request.
            if (WinHttp.WinHttpGetIEProxyConfigForCurrentUser(ref proxy))
            {
                if (!string.IsNullOrEmpty(proxy.lpszAutoConfigUrl))
                {
                    WINHTTP_AUTOPROXY_OPTIONS autoProxyOptions = new WINHTTP_AUTOPROXY_OPTIONS();
                    // Resolution may use both DHCP auto-detection and the configured script URL,
                    // and may log on automatically if the proxy challenges.
                    autoProxyOptions.dwFlags = WINHTTP_AUTOPROXY_AUTO_DETECT | WINHTTP_AUTOPROXY_CONFIG_URL;
                    autoProxyOptions.dwAutoDetectFlags = WINHTTP_AUTO_DETECT_TYPE_DHCP;
                    autoProxyOptions.lpszAutoConfigUrl = proxy.lpszAutoConfigUrl;
                    autoProxyOptions.fAutoLogonIfChallenged = true;

                    autoProxyOptions.dwReserved = 0;
                    autoProxyOptions.lpvReserved = null;

                    WINHTTP_PROXY_INFO ProxyInfo = new WINHTTP_PROXY_INFO();
                    // Uses the session handle, so this must run after WinHttpOpen, which
                    // DoSendHttpRequest guarantees. Proxy errors here are recorded but the request
                    // still goes ahead.
                    if (WinHttp.WinHttpGetProxyForUrl(m_sessionHandle, m_url, ref autoProxyOptions, ref ProxyInfo))
                    {
                        if (!WinHttp.WinHttpSetOption(hRequest, WINHTTP_OPTION_PROXY, StructToBytes(ProxyInfo), (uint)Marshal.SizeOf(ProxyInfo)))
                        {
                            m_dwLastError = AtlHresultFromLastError();
                        }
                    }
                    else
                    {
                        m_dwLastError = AtlHresultFromLastError();
                    }
                }//if (!string.IsNullOrEmpty(proxy.lpszAutoConfigUrl))
                else if (!string.IsNullOrEmpty(proxy.lpszProxy))
                {
                    // For a fixed IE proxy, the proxy and its bypass list are copied straight into
                    // a named-proxy setting.
                    WINHTTP_PROXY_INFO ProxyInfo = new WINHTTP_PROXY_INFO();
                    ProxyInfo.dwAccessType = WINHTTP_ACCESS_TYPE_NAMED_PROXY;
                    ProxyInfo.lpszProxy = proxy.lpszProxy;
                    ProxyInfo.lpszProxyBypass = proxy.lpszProxyBypass;
                    if (!WinHttp.WinHttpSetOption(hRequest, WINHTTP_OPTION_PROXY, StructToBytes(ProxyInfo), (uint)Marshal.SizeOf(ProxyInfo)))
                    {
                        m_dwLastError = AtlHresultFromLastError();
                    }
                }
            }
            else
            {
                m_dwLastError = AtlHresultFromLastError();
            }
        }

        private bool DoSendHttpRequest(bool bUserIEProxy/*only valid if ProxyType is ptAuto*/)
        {
            // Only a non-empty URL and a GET or POST verb (any case) get past these checks; other
            // verbs fail with the invalid-parameter HRESULT.
            if (string.IsNullOrEmpty(m_url))
            {
                m_dwLastError = HRESULT_FROM_WIN32(ERROR_PATH_NOT_FOUND);
                return false;
            }

            if ((0 != string.Compare(m_httpVerb, HTTP_POST_VERB, true)) &&
                (0 != string.Compare(m_httpVerb, HTTP_GET_VERB, true)))
            {
                m_dwLastError = HRESULT_FROM_WIN32(ERROR_INVALID_PARAMETER);
                return false;
            }

            if (0 == string.Compare(m_httpVerb, HTTP_POST_VERB, true))
            {
                if (m_bChunkTransfer)
                {
                    //One and only the below header permit to do chunk transfer.
                    AddRequestHeaders("Transfer-Encoding", "chunked");
                }
                else
                {
                    //one and only the below header permit to do non-chunk transfer.
                    string strContentLength = string.Format("application/x-www-form-urlencoded\r\ncontent-length: {0}", GetPostDataLength());
                    // The value smuggles a second header line into the map. An 11-byte body yields
                    // "content-type:application/x-www-form-urlencoded\r\ncontent-length: 11". The
                    // entry stays in m_requestHeaderMap, so later sends on this instance carry it
                    // again, even a GET.
                    AddRequestHeaders("content-type", strContentLength);
                }
            }

            // Use WinHttpOpen to obtain a session handle.
            if (m_sessionHandle == IntPtr.Zero)
            {
                // The session is opened once with the default proxy access type, and the user
                // agent is fixed at this point.
                m_sessionHandle = WinHttp.WinHttpOpen(GetUserAgent(),
                                                WINHTTP_ACCESS_TYPE_DEFAULT_PROXY,
                                                WINHTTP_NO_PROXY_NAME,
                                                WINHTTP_NO_PROXY_BYPASS,
                                                0);
                if (m_sessionHandle == IntPtr.Zero)
                {
                    m_dwLastError = AtlHresultFromLastError();
                    return false;
                }
            }

            // Timeouts are applied to the session on every send, so SetTimeouts takes effect on
            // the next send. The return value is not checked.
            WinHttp.WinHttpSetTimeouts(m_sessionHandle,
                                       m_resolveTimeout,
                                       m_connectTimeout,
                                       m_sendTimeout,
                                       m_receiveTimeout);

            string strHost = string.Empty, strUrlPath = string.Empty;
            ushort nPort = 0;
            uint nScheme = 0;
            // CrackUrl yields host, path, port and scheme from m_url; see its trace.
            if (!CrackUrl(ref strHost, ref strUrlPath, ref nPort, ref nScheme))
            {
                m_dwLastError = AtlHresultFromLastError();
                return false;
            }

            // Specify an HTTP server.
            IntPtr hConnect = WinHttp.WinHttpConnect(m_sessionHandle,
                                                     strHost,
                                                     nPort,
                                                     0);
            if (hConnect == IntPtr.Zero)
            {
                m_dwLastError = AtlHresultFromLastError();
                return false;
            }

            // Create an HTTP request handle.
            uint nFlags = (nScheme == INTERNET_SCHEME_HTTPS) ? WINHTTP_FLAG_SECURE : (uint)0;
            // HTTPS requests get the secure flag. Verb, path and flags all come from the steps
            // above.
            IntPtr hRequest = WinHttp.WinHttpOpenRequest(hConnect, m_httpVerb, strUrlPath, null, null, null, nFlags);
            if (hRequest == IntPtr.Zero)
            {
                WinHttp.WinHttpCloseHandle(hConnect);
                m_dwLastError = AtlHresultFromLastError();
                return false;
            }

            // Headers and cookies are added to the request handle before any proxy option is set
            // and before the send.
            AddAdditionalHeaders(hRequest);
            AddAdditionalCookies(hRequest);

            string strProxy = GetProxyServer();
            // ptDirect skips every per-request proxy option, leaving whatever the session's
            // default-proxy access type provides.
            if (GetProxyType() != ProxyType.ptDirect)
            {
                //Use specified proxy
                if (string.IsNullOrEmpty(strProxy))
                {
                    //Use AutDection proxy mechanism
                    if (bUserIEProxy)
                    {
                        SetIEProxy(hRequest);
                    }
                }
                else
                {
                    WINHTTP_PROXY_INFO ProxyInfo = new WINHTTP_PROXY_INFO();
                    ProxyInfo.dwAccessType = WINHTTP_ACCESS_TYPE_NAMED_PROXY;
                    ProxyInfo.lpszProxy = strProxy;
                    ProxyInfo.lpszProxyBypass = null;

                    string strProxyUser = GetProxyUser();
                    string strProxyPassword = GetProxyPassword();
                    // The password is set only when a user name is present and both the proxy and
                    // user-name options succeeded.
                    if ((WinHttp.WinHttpSetOption(hRequest, WINHTTP_OPTION_PROXY, StructToBytes(ProxyInfo), (uint)Marshal.SizeOf(ProxyInfo))) &&
                        !string.IsNullOrEmpty(strProxyUser) &&
                        WinHttp.WinHttpSetOption(hRequest, WINHTTP_OPTION_PROXY_USERNAME, Encoding.Unicode.GetBytes(strProxyUser), (uint)strProxyUser.Length))
                    {
                        WinHttp.WinHttpSetOption(hRequest, WINHTTP_OPTION_PROXY_PASSWORD, Encoding.Unicode.GetBytes(strProxyPassword), (uint)strProxyPassword.Length);
                    }
                    // Success is judged by the last recorded Win32 error rather than by return
                    // values. Any nonzero error aborts the send and closes both handles.
                    uint hr = AtlHresultFromLastError();
                    if (FAILED(hr))
                    {
                        m_dwLastError = hr;
                        WinHttp.WinHttpCloseHandle(hRequest);
                        WinHttp.WinHttpCloseHandle(hConnect);
                        return false;
                    }
                }
            }//if (GetProxyType() != ptDirect)

            bool bResult = false;
            // No body goes with the send itself; SendPostData writes the body afterwards, and its
            // length comes from the content-length header added earlier.
            if (!WinHttp.WinHttpSendRequest(hRequest, WINHTTP_NO_ADDITIONAL_HEADERS, 0, IntPtr.Zero, 0, 0, 0))
            {
                m_dwLastError = AtlHresultFromLastError();
            }
            else
            {
                //Send post data first
                if (SendPostData(hRequest))
                {
                    bool bRedirectOptionSet = true;
                    if (m_bDisableRedirects)
                    {
                        // Redirects are disabled after the send but before the response is
                        // received.
                        uint dwOption = WINHTTP_DISABLE_REDIRECTS;
                        if (!WinHttp.WinHttpSetOption(hRequest, WINHTTP_OPTION_DISABLE_FEATURE, BitConverter.GetBytes(dwOption), (uint)Marshal.SizeOf(dwOption)))
                        {
                            m_dwLastError = AtlHresultFromLastError();
                            bRedirectOptionSet = false;
                        }
                    }

                    if (bRedirectOptionSet)
                    {
                        // End the request.
                        if (!WinHttp.WinHttpReceiveResponse(hRequest, 0))
                        {
                            m_dwLastError = AtlHresultFromLastError();
                        }
                        else
                        {
                            // Status comes before headers and body. Failures in the first two are
                            // recorded but only ReceiveResponseData decides bResult.
                            RetrieveResponseStatusCode(hRequest);
                            RetrieveResponseHeaders(hRequest);
                            bResult = ReceiveResponseData(hRequest);
                        }
                    }
                }
                else
                {
                    m_dwLastError = AtlHresultFromLastError();
                }
            }

            // Close any open handles.
            WinHttp.WinHttpCloseHandle(hRequest);
            // Both handles are closed on every path that reaches here; the session handle stays
            // open for reuse.
            WinHttp.WinHttpCloseHandle(hConnect);

            return bResult;
        }

        private void CrackHeaders(string strHeaders)
        {
            // The status line "HTTP/1.1 200 OK" has no colon and is skipped. Each other line is
            // split at its first colon into a lowercased key and a trimmed value; a repeated
            // header keeps its last value.
            string[] items = strHeaders.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string item in items)
            {
                int nFirstColon = item.IndexOf(':');
                if (nFirstColon > 0)
                {
                    string key = item.Substring(0, nFirstColon).Trim().ToLower();
                    string value = item.Substring(nFirstColon + 1).Trim();
                    if (key == "set-cookie")
                    {
                        // "sid=42; Path=/; HttpOnly" stores sid→42 and path→/, while "HttpOnly"
                        // splits into one part and is skipped. Only pieces that split into exactly
                        // two non-empty parts are kept.
                        string[] cookies = value.Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string cookie in cookies)
                        {
                            string[] cookieitems = cookie.Split(new Char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                            if (cookieitems.Length == 2)
                            {
                                if (string.Compare(cookieitems[0].Trim(), "X-EVRITRA-SESS-ID", true) == 0)
                                {
                                    m_responseCookieMap[cookieitems[0].Trim()] = cookieitems[1].Trim();
                                }
                                else
                                {
                                    m_responseCookieMap[cookieitems[0].Trim().ToLower()] = cookieitems[1].Trim();
                                }
                            }//if(cookieitems.Length == 2)
                        }//foreach (string cookie in cookies)
                    }//if(key == "set-cookie")
                    else
                    {
                        m_responseHeaderMap[key] = value;
                    }
                }//if (nFirstColon > 0)
            }//foreach (string item in items)
        }

        private void RetrieveResponseHeaders(IntPtr hRequest)
        {
            uint size = 0;
            uint index = 0;
            //22 = WINHTTP_QUERY_RAW_HEADERS_CRLF
            bool retValue = WinHttp.WinHttpQueryHeaders(hRequest, 22, null, null, ref size, ref index);
            // The error code is read straight after the size query so that no later
            // platform-invoke call replaces it.
            int dwErrorCode = Marshal.GetLastWin32Error();
            //122 = ERROR_INSUFFICIENT_BUFFER
            if (retValue || 122 == dwErrorCode)
            {
                // The size query is expected to fail with ERROR_INSUFFICIENT_BUFFER and return the
                // needed size in bytes; any other failure is recorded instead. The second call
                // fills a buffer of that size.
                byte[] buffer = new byte[size];
                if (!WinHttp.WinHttpQueryHeaders(hRequest, 22, null, buffer, ref size, ref index))
                {
                    m_dwLastError = AtlHresultFromLastError();
                    return;
                }
                // The buffer holds UTF-16 text, and trailing NULs are trimmed before the text is
                // parsed into the maps.
                m_responseHeaders = Encoding.Unicode.GetString(buffer).TrimEnd(new char[] { '\0' });
                CrackHeaders(m_responseHeaders);
            }
            else
            {
                m_dwLastError = AtlHresultFromLastError();
            }
        }

        private void RetrieveResponseStatusCode(IntPtr hRequest)
        {
            uint size = 0;
            uint index = 0;
            //19 = WINHTTP_QUERY_STATUS_CODE
            bool retValue = WinHttp.WinHttpQueryHeaders(hRequest, 19, null, null, ref size, ref index);
            int dwErrorCode = Marshal.GetLastWin32Error();
            //122 = ERROR_INSUFFICIENT_BUFFER
            if (retValue || 122 == dwErrorCode)
            {
                byte[] buffer = new byte[size];
                if (!WinHttp.WinHttpQueryHeaders(hRequest, 19, null, buffer, ref size, ref index))
                {
                    m_dwLastError = AtlHresultFromLastError();
                    return;
                }
                else
                {
                    // Stores the status as text, which GetStatusCode parses.
                    m_responseStatusCode = Encoding.Unicode.GetString(buffer).TrimEnd(new char[] { '\0' });
                }
            }
            else
            {
                m_dwLastError = AtlHresultFromLastError();
            }
        }

        private bool ReceiveResponseData(IntPtr hRequest)
        {
            uint dwSize = 0;
            // Chunks are passed to data.Add in the order they are read; data.GetData supplies what
            // m_responseData stores.
            MyByteArray data = new MyByteArray();

            do
            {
                if (!WinHttp.WinHttpQueryDataAvailable(hRequest, ref dwSize))
                {
                    break;
                }
                // A reported size of zero marks the end of the body and the only successful exit.
                if (dwSize <= 0)
                {
                    //Receive response data successful.
                    m_responseData = data.GetData();
                    return true;
                }
                else
                {
                    byte[] pszOutBuffer = new byte[dwSize];
                    uint dwDownloaded = 0;
                    if (!WinHttp.WinHttpReadData(hRequest, pszOutBuffer, dwSize, ref dwDownloaded))
                    {
                        break;//Receive response data failed.
                    }
                    else
                    {
                        // If WinHttpQueryDataAvailable reports 8192 bytes but WinHttpReadData
                        // fills 5000, only those 5000 bytes are copied into a new array and added.
                        if (dwDownloaded == pszOutBuffer.Length)
                            data.Add(pszOutBuffer);
                        else
                        {
                            byte[] buffer = new byte[dwDownloaded];
                            for (uint i = 0; i < dwDownloaded; ++i)
                            {
                                buffer[i] = pszOutBuffer[i];
                            }
                            data.Add(buffer);
                        }
                    }
                }
            } while (true);
            // On failure the error is recorded and whatever was read so far is still stored.
            m_dwLastError = AtlHresultFromLastError();
            m_responseData = data.GetData();
            return false;
        }

        private bool SendPostData(IntPtr hRequest)
        {
            // An empty body, as with GET, counts as sent and returns true.
            uint nPostDataLength = GetPostDataLength();
            if (nPostDataLength <= 0) { return true; }

            bool bSendSucceeded = false;
            uint nWritedSize = 0;
            byte[] postData = GetPostData();

            while (nWritedSize < nPostDataLength)
            {
                // A 40000-byte body goes out as blocks of 16384, 16384 and 7232 bytes.
                uint nBlockSize = Math.Min(nPostDataLength - nWritedSize, GetBlockSize());

                // Send the data, as part of the request.
                if (nWritedSize == 0)
                {
                    // The first block passes the whole array without copying, since only the first
                    // nBlockSize bytes are written.
                    bSendSucceeded = SendBlockData(hRequest, postData, nBlockSize);
                }
                else
                {
                    byte[] outPostBuffer = new byte[nBlockSize];
                    // Later blocks copy the slice that starts at the running offset into their own
                    // buffer.
                    Array.Copy(postData, nWritedSize, outPostBuffer, 0, nBlockSize);
                    bSendSucceeded = SendBlockData(hRequest, outPostBuffer, nBlockSize);
                }

                if (!bSendSucceeded) { break; }

                nWritedSize += nBlockSize;

                // After Stop, the loop ends once the current block is sent, so the result is false
                // unless the whole body had already gone out.
                if (m_bUserStopped) { break; }

            }//while (nWritedSize < nPostDataLength)

            // True only when every byte has been written.
            return nWritedSize == nPostDataLength;
        }

        private bool SendBlockData(IntPtr hRequest, byte[] pBlockData, uint dwBlockSize)
        {
            uint dwNumberOfBytesToWrite = dwBlockSize;
            uint dwNumberOfBytesWritten = 0;

            // WinHttpWriteData may write fewer bytes than asked; the loop below resends the
            // remainder until the whole block is written.
            if (!WinHttp.WinHttpWriteData(hRequest, pBlockData, dwNumberOfBytesToWrite, ref dwNumberOfBytesWritten))
            {
                return false;
            }
            dwNumberOfBytesToWrite -= dwNumberOfBytesWritten;
            while (dwNumberOfBytesToWrite > 0)
            {
                //Continue write block
                byte[] outBuffer = new byte[dwNumberOfBytesToWrite];

                // Copies the unwritten tail. If a 16384-byte block has 10000 bytes written,
                // indexes 10000 to 16383 go into a 6384-byte buffer.
                for (uint i = dwBlockSize - dwNumberOfBytesToWrite; i < dwBlockSize; ++i)
                {
                    outBuffer[i - (dwBlockSize - dwNumberOfBytesToWrite)] = pBlockData[i];
                }

                if (!WinHttp.WinHttpWriteData(hRequest, outBuffer, dwNumberOfBytesToWrite, ref dwNumberOfBytesWritten))
                {
                    return false;
                }
                dwNumberOfBytesToWrite -= dwNumberOfBytesWritten;
            }
            return true;
        }


    }
}
