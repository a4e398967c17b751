/*
 * Holds share link records as a private ShareLinkJson array inside a data contract type.
 */
using System.Runtime.Serialization;

namespace ServerHelper.JsonModel
{
	/// <summary>
	/// link/listの解析結果.
	/// </summary>
	[DataContract]
	public class ShareLinkHistory
	{
		private ShareLinkJson[] ShareLinks;
	}
}
