/*
 * Carries one share link record, mapping each JSON key to a property through its DataMember name.
 * Most keys pass straight through their backing fields. The action and time_util keys are untyped
 * objects, so any JSON shape lands there. The mtime and ctime keys are read through Json.NET's
 * IsoDateTimeConverter. The counters, security and approval are ints, and has_password and
 * delivery_expired are bools, so a record that lacks one of these keys leaves zero or false.
 */
using System;

using System.Runtime.Serialization;

namespace ServerHelper.JsonModel
{
	/// <summary>
	/// share/add.
	/// link/delete.
	/// link/lock
	/// link/partial_update
	/// link/info
	/// link/list
	/// </summary>
	[DataContract]
	public class ShareLinkJson
	{
		/// <summary>
		/// Typed as object, so the action value keeps whatever form the deserializer gives an
		/// untyped member rather than a fixed type.
		/// </summary>
		private object actionObj;
		/// <summary>
		/// role_str
		/// </summary>
		[DataMember(Name = "action")]
		public object ActionObj
		{
			get { return actionObj; }
			set { actionObj = value; }
		}

		//動作期待変数名code
		private string code;

		[DataMember(Name = "code")]
		public string Code
		{
			get { return code; }
			set { code = value; }
		}

		//動作期待変数名time_util
		private object time_util;

		/// <summary>
		/// Also an object, so no date or number conversion is applied to time_util here.
		/// </summary>
		[DataMember(Name = "time_util")]
		public object Time_util
		{
			get { return time_util; }
			set { time_util = value; }
		}

		//動作期待変数名counter_download
		private int counter_download;

		/// <summary>
		/// An int like the other counters, so a record without this key keeps zero.
		/// </summary>
		[DataMember(Name = "counter_download")]
		public int Counter_download
		{
			get { return counter_download; }
			set { counter_download = value; }
		}

		//動作期待変数名description
		private string description;

		[DataMember(Name = "description")]
		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		/// <summary>
		/// The property is named with a lowercase type while the field is shareType, so code
		/// reading this value must use the lowercase property name.
		/// </summary>
		private string shareType;

		//動作期待変数名type
		[DataMember(Name = "type")]
		public string type
		{
			get { return shareType; }
			set { shareType = value; }
		}

		//動作期待変数名mtime
		private DateTime mtime;

		/// <summary>
		/// The converter reads an ISO 8601 string into the DateTime when Json.NET does the reading,
		/// and the DataMember name still picks the key mtime.
		/// </summary>
		[DataMember(Name = "mtime")]
		[Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.IsoDateTimeConverter))]
		public DateTime Mtime
		{
			get { return mtime; }
			set { mtime = value; }
		}

		//動作期待変数名mode
		/// <summary>
		///値は 1 か 2 かで「権限」という日本語の表記も良いかなと
		///00はplan/list/　で設定し参照する
		/// </summary>
		private string mode;

		[DataMember(Name = "mode")]
		public string Mode
		{
			get { return mode; }
			set { mode = value; }
		}

		///配達済み・配達期限切れ
		//動作期待変数名delivery_expired
		private bool delivery_expired;

		[DataMember(Name = "delivery_expired")]
		public bool Delivery_expired
		{
			get { return delivery_expired; }
			set { delivery_expired = value; }
		}

		private string sharePath;

		//動作期待変数名path
		[DataMember(Name = "path")]
		public string path
		{
			get { return sharePath; }
			set { sharePath = value; }
		}

		/// <summary>
		/// Held as sent. The has_password key is a separate bool, and nothing here keeps the two in
		/// step.
		/// </summary>
		private string password;

		//動作期待変数名password
		[DataMember(Name = "password")]
		public string Password
		{
			get { return password; }
			set { password = value; }
		}

		/// <summary>
		///セキュリティーのモードはplan/listにあるOwnerとユーザーで指定するセキュリティーのモードから
		///格納して帰ってくるので
		///セキュリティーのモードのユーザー定義で指定していな場合はOwnerがセキュリティーで帰ってくる
		///（取得したセキュリティーの情報で下にあるJsonShareInfoのシェアの種類から選択してセキュリティーのモードを判定する）
		///値は1-3(それぞれ　1:低　2:標準　3:高に対応する）
		///	/// </summary>
		//動作期待変数名security
		private int security;

		/// <summary>
		/// No range check is made, so any int sent is kept as it is, including zero when the key is
		/// absent.
		/// </summary>
		[DataMember(Name = "security")]
		public int Security
		{
			get { return security; }
			set { security = value; }
		}

		//動作期待変数名counter_preview
		private int counter_preview;

		/// <summary>
		///ダウンロードページで開いた回数
		/// </summary>
		[DataMember(Name = "counter_preview")]
		public int Counter_preview
		{
			get { return counter_preview; }
			set { counter_preview = value; }
		}

		//動作期待変数名counter_upload
		private int counter_upload;

		/// <summary>
		///受け取りページで開いた回数
		/// </summary>
		[DataMember(Name = "counter_upload")]
		public int Counter_upload
		{
			get { return counter_upload; }
			set { counter_upload = value; }
		}

		//デフォルト変数名ctime
		private DateTime ctime;

		[DataMember(Name = "ctime")]
		[Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.IsoDateTimeConverter))]
		public DateTime Ctime
		{
			get { return ctime; }
			set { ctime = value; }
		}

		/// <summary>
		/// Kept as a string, so unlike mtime and ctime no date parsing is done on expiration.
		/// </summary>
		private string expiration;

		//動作期待変数名expiration
		[DataMember(Name = "expiration")]
		public string Expiration
		{
			get { return expiration; }
			set { expiration = value; }
		}

		private bool has_password;

		//動作期待変数名has_password
		[DataMember(Name = "has_password")]
		public bool Has_password
		{
			get { return has_password; }
			set { has_password = value; }
		}

		private int approval;

		//動作期待変数名approval
		[DataMember(Name = "approval")]
		public int Approval
		{
			get { return approval; }
			set { approval = value; }
		}
		private string root;

		//動作期待変数名root
		[DataMember(Name = "root")]
		public string Root
		{
			get { return root; }
			set { root = value; }
		}

		/// <summary>
		/// The property is named with a lowercase url, like type and path, and reads and writes
		/// this shareUrl field.
		/// </summary>
		private string shareUrl;

		//動作期待変数名url
		[DataMember(Name = "url")]
		public string url
		{
			get { return shareUrl; }
			set { shareUrl = value; }
		}

		private string user_slug;

		//動作期待変数名user_slug
		[DataMember(Name = "user_slug")]
		public string User_slug
		{
			get { return user_slug; }
			set { user_slug = value; }
		}

		//動作期待変数名message
		private string message;

		/// <summary>
		/// メッセージ
		/// </summary>
		[DataMember(Name = "message")]
		public string Message
		{
			get { return message; }
			set { message = value; }
		}

	}
}
