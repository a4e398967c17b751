/*
 * Holds the fields shared by parameter objects: an untyped mail item, an attachment object, and
 * the attachment's display name, cache path and size. Being abstract, it is used only through
 * subclasses such as ProgressParam, which add their own fields. The mail item and attachment are
 * typed as object, so callers cast them back before use, and both start null.
 */
using System;

namespace ServerHelper.Structs
{
	public abstract class ParamBase
	{
		private object mailitemObj = null;
		/// <summary>
		/// メールアイテムオブジェクト
		/// ※マルチスレッドで他のところから触れないメールアイテム操作用
		/// 　Outlookのワーカースレッドで操作をしたメールアイテムオブジェクトを保持しておいて
		/// 　UIスレッドで保持させておいたメールアイテムオブジェクトを取り出して
		/// 　UIスレッドでUI操作する
		/// </summary>
		public object MailitemObj
		{
			get { return mailitemObj; }
			set { mailitemObj = value; }
		}
		private object attachmentObj = null;
		/// <summary>
		/// 添付ファイルのオブジェクト。
		/// </summary>
		public object AttachmentObj
		{
			get { return attachmentObj; }
			set { attachmentObj = value; }
		}

		#region 添付ファイルのファイル情報

		private String _AttachmentDisplayName;
		/// <summary>
		/// 添付ファイルの表示名。
		/// OutLookの表示名になるので、上書き保存された場合などはこの名前はいじる必要が無い。
		/// ドラッグドロップした後に、実際のアクティブファイルの名前を変えた場合は、
		/// 場合は名前を変更する。
		/// </summary>
		public String AttachmentDisplayName { 
			get { return _AttachmentDisplayName; } 
			set { _AttachmentDisplayName = value; }
		}

		private String _AttachmentCacheSafePath;
		/// <summary>
		/// キャッシュ上の実体のファイルのパス
		/// </summary>
		public String AttachmentCacheSafePath { 
			get { return _AttachmentCacheSafePath; } 
			set { _AttachmentCacheSafePath = value; }
		}

		/// <summary>
		/// Declared long, so a size beyond int's range of about 2 GB still fits. It stays zero
		/// until set.
		/// </summary>
		private long _AttachmentSize;
		/// <summary>
		/// 添付ファイルのサイズ
		/// </summary>
		public long AttachmentSize { 
			get { return _AttachmentSize; } 
			set { _AttachmentSize = value; }
		}

		#endregion
	}
}
