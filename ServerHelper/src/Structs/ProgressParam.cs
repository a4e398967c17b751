/*
 * Extends ParamBase with the values a progress display reads: a bar value, elapsed and remaining
 * time as preformatted strings, byte counts for the current and earlier upload, and a flag for
 * showing speed. Each is a plain get/set field with no checks, so nothing here clamps Value to a
 * bar's range or keeps the two lengths in order.
 */
namespace ServerHelper.Structs
{
	public class ProgressParam : ParamBase
	{
		private int _value = 0;
		/// <summary>
		/// プログレスバーの状態を反映するための値
		/// </summary>
		public int Value { get { return _value; } set { _value = value; } }

		private string _outTime;
		/// <summary>
		/// 経過時間（文字列）
		/// </summary>
		public string OutTime { get { return _outTime; } set { _outTime = value; } }

		private string _restTime;
		/// <summary>
		/// 残り時間の見込み(文字列)
		/// </summary>
		public string RestTime { get { return _restTime; } set { _restTime = value; } }

		/// <summary>
		/// This declaration hides ParamBase.AttachmentDisplayName, so code holding a ProgressParam
		/// and code holding it as ParamBase read two separate fields.
		/// </summary>
		private string _attachmentDisplayName;
		/// <summary>
		/// 添付ファイルの表示名。
		/// OutLookの表示名になるので、上書き保存された場合などはこの名前はいじる必要が無い。
		/// ドラッグドロップした後に、実際のアクティブファイルの名前を変えた場合は、
		/// 場合は名前を変更する。
		/// </summary>
		public string AttachmentDisplayName { get { return _attachmentDisplayName; } set { _attachmentDisplayName = value; } }

		private long _NowUploadLength = 0;
		/// <summary>
		/// 現在のアップロード.
		/// </summary>
		public long NowUploadLength
		{
			get { return _NowUploadLength; }
			set { _NowUploadLength = value; }
		}

		private long _PastUploadLength = 0;
		/// <summary>
		/// 過去のアップロード
		/// </summary>
		public long PastUploadLength
		{
			get { return _PastUploadLength; }
			set { _PastUploadLength = value; }
		}

		private bool _IsDisplaySpeed = false;
		public bool IsDisplaySpeed
		{
			get { return _IsDisplaySpeed; }
			set { _IsDisplaySpeed = value; }
		}
	}
}
