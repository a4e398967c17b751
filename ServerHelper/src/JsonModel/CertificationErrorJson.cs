/*
 * Maps a server error response's JSON keys code, message, host and httpType onto string properties
 * by their DataMember names, so a data contract or Json.NET reader can fill it from the response
 * body. When the object is built with new, Code starts as an empty string while Message, Host and
 * HttpType stay null until set.
 */
using System.Runtime.Serialization;


namespace ServerHelper.JsonModel
{
	/// <summary>
	/// サーバーのエラーの時の結果.
	/// </summary>
	[DataContract]
	public class CertificationErrorJson
	{
		/// <summary>
		/// エラーコード
		/// </summary>
		private string _Code = "";

		[DataMember(Name = "code")]
		public string Code
		{
			get { return _Code; }
			set { _Code = value; }
		}
		private string _Message;

		/// <summary>
		/// /// 「サービスを続行するには、メールアドレス・パスワードによるログインが必要です。 」
		/// "message"
		/// </summary>
		[DataMember(Name = "message")]
		public string Message
		{
			get { return _Message; }
			set { _Message = value; }
		}

		private string _Host;

		[DataMember(Name = "host")]
		public string Host
		{
			get { return _Host; }
			set { _Host = value; }
		}

		private string _HttpType;

		/// <summary>
		/// "httpType"
		/// </summary>
		[DataMember(Name = "httpType")]
		public string HttpType
		{
			get { return _HttpType; }
			set { _HttpType = value; }
		}
	}
}
