/*
 * One list, shared across the process, of attachment upload items, plus two running byte totals.
 * Add, remove, clear-by-mail and find each lock the list itself, which is the same object callers
 * lock through EvritraAttachmentItemList.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelbeNex
{
    /// <summary>
    /// 发送邮件时所有正在上传的附件（各邮件共用一个列表）
    /// </summary>
    public class EvritraAttachments
    {
        /// <summary>
        /// Created when the class is first used; the private constructor keeps this the only
        /// instance.
        /// </summary>
        private static readonly EvritraAttachments instance = new EvritraAttachments();

        public static EvritraAttachments Instance
        {
            get { return instance; }
        }

        private EvritraAttachments()
        {
        }

        private readonly List<EvritraAttachmentItem> _EvritraAttachmentItemList = new List<EvritraAttachmentItem>();

        /// <summary>
        /// 调用方也用它做 lock 对象
        /// </summary>
        public List<EvritraAttachmentItem> EvritraAttachmentItemList
        {
            get { return _EvritraAttachmentItemList; }
        }

        /// <summary>
        /// 所有邮件所有附件的总长度
        /// </summary>
        public long AllMailAllAttachmentAllLength { get; set; }

        /// <summary>
        /// 所有邮件所有附件已上传的长度
        /// </summary>
        public long PastUploadAllMailAllAttachmentAllLength { get; set; }

        public void AddEvritraAttachmentItem(EvritraAttachmentItem item)
        {
            lock (_EvritraAttachmentItemList)
            {
                _EvritraAttachmentItemList.Add(item);
            }
        }

        public void RemoveEvritraAttachmentItem(EvritraAttachmentItem item)
        {
            lock (_EvritraAttachmentItemList)
            {
                // Removes the first entry that is this same object; nothing happens if it is
                // absent.
                _EvritraAttachmentItemList.Remove(item);
            }
        }

        /// <summary>
        /// 删除一封邮件（MailId）的全部附件
        /// </summary>
        public void ClearEvritraAttachmentItem(int mailId)
        {
            lock (_EvritraAttachmentItemList)
            {
                // Removes every item of that mail; a mail with no items changes nothing.
                _EvritraAttachmentItemList.RemoveAll(item => item.MailId == mailId);
            }
        }

        /// <summary>
        /// 按附件对象（引用）查找；mailId 为 0 时不限邮件。找不到返回 null。
        /// </summary>
        public EvritraAttachmentItem FindAttachmentItem(int mailId, object attachmentObj)
        {
            lock (_EvritraAttachmentItemList)
            {
                // Both sides are typed object, so == compares references. With mailId 0, the first
                // item holding that attachment is returned, whatever its MailId.
                return _EvritraAttachmentItemList.FirstOrDefault(item => (mailId == 0 || item.MailId == mailId) && item.OutlookAttachment == attachmentObj);
            }
        }
    }
}
