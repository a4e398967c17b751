/*
 * Proxy-mode enum plus Unicode, sequentially laid out structs that mirror WinHTTP proxy structures
 * for P/Invoke. Their field order and types must match the native layout.
 */
using System.Text;

using System.Runtime.InteropServices;

namespace ServerHelper {
	/// <summary>
	/// The values are ptNone 0, ptAuto 1 and ptCustom 2. Because ptDirect shares 0, a switch cannot
	/// have separate cases for ptNone and ptDirect.
	/// </summary>
	public enum ProxyType {
		ptNone,
		ptAuto,
		ptCustom,
		// 直连（不设代理），与 ptNone 同值
		ptDirect = ptNone
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	struct WINHTTP_PROXY_INFO{
		public uint dwAccessType;
		public string lpszProxy;
		public string  lpszProxyBypass;
	}
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	struct WINHTTP_CURRENT_USER_IE_PROXY_CONFIG{
		[MarshalAs(UnmanagedType.Bool)]
		public bool fAutoDetect;
		public string lpszAutoConfigUrl;
		public string  lpszProxy;
		public string lpszProxyBypass;
	 }

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	struct WINHTTP_AUTOPROXY_OPTIONS{
		public uint dwFlags;
		public uint dwAutoDetectFlags;
		public string lpszAutoConfigUrl;
		public StringBuilder lpvReserved;
		public uint dwReserved;
		[MarshalAs(UnmanagedType.Bool)]
		public bool fAutoLogonIfChallenged;
	};
}
