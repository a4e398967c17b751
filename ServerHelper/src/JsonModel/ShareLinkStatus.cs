/*
 * Maps the JSON keys neid, path, must_approval, has_delivery, code and message onto properties by
 * their DataMember names. The status fields and the code and message of an error result sit in one
 * class. The two flags are bools, so they read as false when their keys are absent, and the
 * strings stay null.
 */
using System.Runtime.Serialization;

namespace ServerHelper.JsonModel
{
	/// <summary>
	/// link/infoの解析結果
	/// </summary>
	[DataContract]
	public class ShareLinkStatus
	{
		private string neid;
		/// <summary>
		/// ネームスペースの文字列
		/// </summary>
		[DataMember(Name = "neid")]
		public string Neid
		{
			get { return neid; }
			set { neid = value; }
		}

		private string path;
		/// <summary>
		/// ショートカットパス
		/// </summary>
		[DataMember(Name = "path")]
		public string Path
		{
			get { return path; }
			set { path = value; }
		}

		/// <summary>
		/// A bool here, while ShareLinkJson holds approval as an int.
		/// </summary>
		private bool must_approval;
		/// <summary>
		/// must_approval
		/// </summary>
		[DataMember(Name = "must_approval")]
		public bool Must_approval
		{
			get { return must_approval; }
			set { must_approval = value; }
		}

		private bool has_delivery;
		/// <summary>
		/// has_delivery
		/// </summary>
		[DataMember(Name = "has_delivery")]
		public bool Has_delivery
		{
			get { return has_delivery; }
			set { has_delivery = value; }
		}

		private string code;
		/// <summary>
		/// 理由コード
		/// </summary>
		[DataMember(Name = "code")]
		public string Code
		{
			get { return code; }
			set { code = value; }
		}
		private string message;
		/// <summary>
		/// エラーメッセージ
		/// </summary>
		[DataMember(Name = "message")]
		public string Message
		{
			get { return message; }
			set { message = value; }
		}
	}
}
