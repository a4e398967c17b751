using System;

namespace MelbeNex
{
    /// <summary>
    /// 一个正在上传（或等待上传）的附件及其进度
    /// </summary>
    public class EvritraAttachmentItem
    {
        /// <summary>
        /// Outlook 附件对象，按引用比较
        /// </summary>
        public object OutlookAttachment { get; set; }

        public string AttachmentDisplayName { get; set; }

        public long AttachmentLength { get; set; }

        public long PastUploadAttachmentLength { get; set; }

        /// <summary>
        /// 1 = 上传，0 = 跳过
        /// </summary>
        public int AttachmentPosition { get; set; }

        /// <summary>
        /// 缓存文件名（GUID + 扩展名）
        /// </summary>
        public string AttachmentCacheSafePath { get; set; }

        /// <summary>
        /// 网盘上的保存目录
        /// </summary>
        public string AttachmentSaveToSkyPath { get; set; }

        /// <summary>
        /// 分享链接的有效期
        /// </summary>
        public DateTime ValidDateTime { get; set; }

        public UploadStates UploadState { get; set; }

        /// <summary>
        /// 所属邮件的 GetHashCode()
        /// </summary>
        public int MailId { get; set; }

        public int ProgressValue { get; set; }

        /// <summary>
        /// 剩余时间；"" 表示还在等待上传
        /// </summary>
        public string RestTime { get; set; } = "";

        public string Speed { get; set; } = "";
    }
}
