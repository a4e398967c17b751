using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ServerHelper.JsonModel 
{
	/// <summary>
	/// Jsonファイルから帰ってきた結果をstring変数に格納
	/// </summary>
	[DataContract]
	public class FolderContentJson
	{
		/// <summary>
		/// content特定のファイルと格納先の情報
		/// </summary>
		private List<FileContentJson>  _content;
		/// <summary>
		/// ダウンロードのURLを格納した文字列
		/// </summary>
		private string _download_url;
		/// <summary>
		/// プレビューのURLを格納した文字列
		/// </summary>
		private string _preview_url;
	
		/// <summary>
		/// 特定のファイルの情報と格納先のプロパティー
		/// </summary>
		[DataMember(Name = "content")]
		public List<FileContentJson> Content
		{
			// Stays null when the reply has no "content" array, so check for null before looping
			// over it.
			get { return _content; }
			set { _content = value; }
		}
		/// <summary>
		/// ダウンロードのURLを格納した文字列
		/// </summary>
		[DataMember(Name="download_url")]
		public string Download_url
		{
			get { return _download_url; }
			set { _download_url = value; }
		}
		/// <summary>
		/// プレビュー画面のURLを格納した文字
		/// </summary>
		[DataMember(Name="_preview_url")]
		public string Preview_url
		{
			get { return _preview_url; }
			set { _preview_url = value; }
		}
	}
}
