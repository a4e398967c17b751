/*
 * Holds the upload state for one Outlook item: the item reference, a sent flag, the attachment
 * list, a cache of attachments waiting to be taken, success and failure indexes, an attachment
 * count, a share index, a thread map and byte totals. The three Find methods scan
 * EvritraAttachmentItemList in order and return the first match or null.
 * RemoveEvritraAttachmentByState drops every attachment not in the Sucess state, takes its count
 * and lengths off the totals, then empties the cache. GetFirstCacheEvritraAttachmentItem takes the
 * head of the cache. The two length setters clamp negative values to zero, so subtracting can
 * never leave a negative byte total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace MelbeNex
{
    /// <summary>  
    /// 文件上传流程的对象
    /// </summary>  
    public class EvritraMailItem
    {
        /// <summary>
        /// This is the Outlook item this upload progress belongs to. EvritraMail matches entries
        /// on it by reference.
        /// </summary>
        private Object outlookMailItem;

        // 附件item是否已经发送
        private bool isSend;

        //缓存附件中的附件个数, 避免重复添加，会有一次重复添加的情况
        List<EvritraAttachmentItem> _CacheAttachmentList = new List<EvritraAttachmentItem>();

        //邮件中的附件个数
        List<EvritraAttachmentItem> _EvritraAttachmentItemList = new List<EvritraAttachmentItem>();

        // 邮件上传成功的附件索引
        private int _UploadSucessAttachmentIndex ;

        // 邮件上传失败的附件索引
        private int _UploadFailAttachmentIndex ;

        // 邮件上传附件的个数
        private int _UploadAttachmentCount ;

        // 分享使用的分享位置
        private int _ShareIndex;

        // 上传附件的线程
        Dictionary<Object, Thread> _ThreadDic = new Dictionary<object, Thread>();

        // 邮件上传的总长度
        private long _AttachmentAllLength;

        // 已经上传的附件长度
        private long _PastUploadAttachmentAllLength = 0;

        /// <summary>
        /// Getter for outlookMailItem.
        /// Setter for outlookMailItem.
        /// </summary>
        public Object OutlookMailItem
        {
            get
            {
                return outlookMailItem;
            }
            set
            {
                outlookMailItem = value;
            }
        }

        /// <summary>
        /// Getter for isSend.
        /// Setter for isSend.
        /// </summary>
        public bool IsSend
        {
            get
            {
                return isSend;
            }
            set
            {
                isSend = value;
            }
        }

        /// <summary>
        /// Getter for UploadSucessAttachmentIndex.
        /// Setter for UploadSucessAttachmentIndex.
        /// </summary>
        public int UploadSucessAttachmentIndex
        {
            get
            {
                return _UploadSucessAttachmentIndex;
            }
            set
            {
                _UploadSucessAttachmentIndex = value;
            }
        }

        /// <summary>
        /// Getter for UploadFailAttachmentIndex.
        /// Setter for UploadFailAttachmentIndex.
        /// </summary>
        public int UploadFailAttachmentIndex
        {
            get
            {
                return _UploadFailAttachmentIndex;
            }
            set
            {
                _UploadFailAttachmentIndex = value;
            }
        }

        /// <summary>
        /// Getter for UploadAttachmentCount.
        /// Setter for UploadAttachmentCount.
        /// </summary>
        public int UploadAttachmentCount
        {
            get
            {
                return _UploadAttachmentCount;
            }
            set
            {
                _UploadAttachmentCount = value;
            }
        }

        /// <summary>
        /// Getter for CacheAttachmentList.
        /// Setter for CacheAttachmentList.
        /// </summary>
        public List<EvritraAttachmentItem> CacheAttachmentList
        {
            get
            {
                return _CacheAttachmentList;
            }
            // Assigning a new list detaches this item from any list object held elsewhere;
            // RemoveEvritraAttachmentByState and GetFirstCacheEvritraAttachmentItem then work on
            // the new one.
            set
            {
                _CacheAttachmentList = value;
            }
        }

        /// <summary>
        /// Getter for EvritraAttachmentItemList.
        /// Setter for EvritraAttachmentItemList.
        /// </summary>
        public List<EvritraAttachmentItem> EvritraAttachmentItemList
        {
            get
            {
                return _EvritraAttachmentItemList;
            }
            set
            {
                _EvritraAttachmentItemList = value;
            }
        }

        /// <summary>
        /// Getter for ThreadDic.
        /// Setter for ThreadDic.
        /// </summary>
        public Dictionary<Object, Thread> ThreadDic
        {
            // Keys are arbitrary objects, so lookups follow each key's Equals and GetHashCode,
            // which for plain objects means reference identity.
            get
            {
                return _ThreadDic;
            }
            set
            {
                _ThreadDic = value;
            }
        }

        /// <summary>
        /// Getter for ShareIndex.
        /// Setter for ShareIndex.
        /// </summary>
        public int ShareIndex
        {
            get
            {
                return _ShareIndex;
            }
            set
            {
                _ShareIndex = value;
            }
        }

        /// <summary>
        /// Getter for AttachmentAllLength.
        /// Setter for AttachmentAllLength.
        /// </summary>
        public Int64 AttachmentAllLength
        {
            get
            {
                return _AttachmentAllLength;
            }
            set
            {
                // Example: a total of 100 minus an attachment of 150 gives -50, which is stored as
                // 0.
                if (value < 0)
                {
                    value = 0;
                }
                _AttachmentAllLength = value;
            }
        }

        /// <summary>
        /// Getter for PastUploadAttachmentAllLength.
        /// Setter for PastUploadAttachmentAllLength.
        /// </summary>
        public Int64 PastUploadAttachmentAllLength
        {
            get
            {
                return _PastUploadAttachmentAllLength;
            }
            set
            {
                // Same clamp as AttachmentAllLength, so the uploaded total never drops below zero
                // when failed attachments are subtracted.
                if (value < 0)
                {
                    value = 0;
                }
                _PastUploadAttachmentAllLength = value;
            }
        }


        /// <summary>
        /// 根据Name查找 EvritraAttachmentItem
        /// </summary>
        /// <param name="attachmentDisplayName"></param>
        /// <returns></returns>
        public EvritraAttachmentItem FindEvritraAttachmentItemByName(string attachmentDisplayName)
        {
            EvritraAttachmentItem findEvritraAttachmentItem = null;
            foreach (EvritraAttachmentItem lenovoattachmentitem in this.EvritraAttachmentItemList)
            {
                // String == compares text, not references; a null name matches the first
                // attachment whose display name is null.
                if (lenovoattachmentitem.AttachmentDisplayName == attachmentDisplayName)
                {
                    findEvritraAttachmentItem = lenovoattachmentitem;
                    break;
                }

            }
            return findEvritraAttachmentItem;
        }

        /// <summary>
        /// 根据对象查找 EvritraAttachmentItem
        /// </summary>
        /// <param name="attachmentobj"></param>
        /// <returns></returns>
        public EvritraAttachmentItem FindEvritraAttachmentItemByObj(Object attachmentobj)
        {
            EvritraAttachmentItem findEvritraAttachmentItem = null;
            foreach (EvritraAttachmentItem lenovoattachmentitem in this.EvritraAttachmentItemList)
            {
                // Both sides are object, so this is a reference match against the Outlook
                // attachment instance.
                if (lenovoattachmentitem.OutlookAttachment == attachmentobj)
                {
                    findEvritraAttachmentItem = lenovoattachmentitem;
                    break;
                }

            }
            return findEvritraAttachmentItem;
        }
        /// <summary>
        /// 根据对象名称查找 EvritraAttachmentItem
        /// </summary>
        /// <param name="attachmentobj"></param>
        /// <returns></returns>
        public EvritraAttachmentItem FindEvritraAttachmentItemByObjName(String attachmentobj)
        {
            EvritraAttachmentItem findEvritraAttachmentItem = null;
            foreach (EvritraAttachmentItem lenovoattachmentitem in this.EvritraAttachmentItemList)
            {
                // The match is on the text ToString returns; if a scanned entry has a null
                // OutlookAttachment, ToString throws before any later entry is checked.
                if (lenovoattachmentitem.OutlookAttachment.ToString() == attachmentobj)
                {
                    findEvritraAttachmentItem = lenovoattachmentitem;
                    break;
                }

            }
            return findEvritraAttachmentItem;
        }

        /// <summary>
        /// 移除 EvritraAttachmentItem
        /// </summary>
        /// <param name="lenovoattachmentitem"></param>
        public void RemoveEvritraAttachmentByObj(EvritraAttachmentItem lenovoattachmentitem)
        {
            // A null argument is ignored; otherwise the first list entry equal to it is removed,
            // and none of the counters or lengths are changed.
            if (lenovoattachmentitem != null)
            {
                this.EvritraAttachmentItemList.Remove(lenovoattachmentitem);
            }
        }

        /// <summary>
        /// 移除未上传成功的 EvritraAttachmentItem
        /// </summary>
        public void RemoveEvritraAttachmentByState()
        {
            // Walking from the end means removing the current entry shifts only entries already
            // visited. Example: with [A success, B failed, C failed], C and then B are removed and
            // one entry remains.
            for (int Index = this.EvritraAttachmentItemList.Count - 1; Index >= 0; Index--)
            {
                EvritraAttachmentItem findEvritraAttachmentItem = this.EvritraAttachmentItemList[Index];
                if (findEvritraAttachmentItem.UploadState != UploadStates.Sucess)
                {
                    // The count has no clamp, unlike the two lengths, so it drops by one for each
                    // removed entry whatever its current value.
                    UploadAttachmentCount--;
                    // Subtracting goes through the clamping setter, so the total settles at zero
                    // and not below it.
                    AttachmentAllLength -= findEvritraAttachmentItem.AttachmentLength;
                    PastUploadAttachmentAllLength -= findEvritraAttachmentItem.PastUploadAttachmentLength;
                    this.EvritraAttachmentItemList.Remove(findEvritraAttachmentItem);
                }
            }

            // The cache is emptied whatever the attachments' states, so any attachments still
            // waiting there are dropped too.
            CacheAttachmentList.Clear();
        }

        public EvritraAttachmentItem GetFirstCacheEvritraAttachmentItem()
        {
            // First throws InvalidOperationException on an empty cache, so callers must check
            // CacheAttachmentList.Count before calling this.
            EvritraAttachmentItem firstEvritraAttachmentItem = CacheAttachmentList.First();
            // Removing the entry just returned is what stops the next call from handing back the
            // same attachment.
            CacheAttachmentList.Remove(firstEvritraAttachmentItem);
            return firstEvritraAttachmentItem;
        }

    }
}
