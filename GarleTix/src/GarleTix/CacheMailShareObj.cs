/*
 * Keeps a process-wide cache that maps mail item objects to attachment records, each holding an
 * attachment key, display name and share-link HTML. The instance reached through Instance acts as
 * the registry over a static list. Other CacheMailShareObj values made by CreateCacheMailShareObj
 * are the entries in that list. Callers create an entry, insert it, find it again by the same mail
 * item reference, and then add or look up attachment records on it.
 */
using System.Collections.Generic;

namespace GarleTix
{
    public class CacheMailShareObj
    {
        private CacheMailShareObj() { }
        private static CacheMailShareObj instance;
        public static CacheMailShareObj Instance
        {
            get
            {
                // Built lazily on first access, so later reads return the same registry.
                if (instance == null)
                {
                    instance = new CacheMailShareObj();
                }
                return instance;
            }
        }

        /// <summary>
        /// Uses object ==, which compares references, and does not stop at a hit, so if an item was
        /// inserted twice the later entry is returned; null when nothing matches.
        /// </summary>
        public CacheMailShareObj FindCacheMailShareObjByMailItem(object mailItemObj)
        {
            CacheMailShareObj tmpCacheMailShareObj = null;
            foreach (CacheMailShareObj tmp in CacheMailShareList)
            {
                if (tmp.MailItemObj == mailItemObj)
                {
                    tmpCacheMailShareObj = tmp;
                }
            }
            return tmpCacheMailShareObj;
        }

        /// <summary>
        /// Builds an entry with an empty attachment list but does not cache it until it is passed
        /// to InsertCacheMailShareObj.
        /// </summary>
        public CacheMailShareObj CreateCacheMailShareObj(object mailItemObj)
        {
            return new CacheMailShareObj { MailItemObj = mailItemObj};
        }
        public void InsertCacheMailShareObj(CacheMailShareObj cachemailshareobj)
        {
            // No duplicate check, so inserting the same item again adds a second entry.
            CacheMailShareList.Add(cachemailshareobj);
        }

        /// <summary>
        /// String == compares by value and the loop stops at the first hit; a null entry argument
        /// throws NullReferenceException.
        /// </summary>
        public CacheAttachmentShareObj FindCacheAttachmentShareObjByAttachmentId(CacheMailShareObj cacheMailShareObj, string attachmentid)
        {
            CacheAttachmentShareObj tmpCacheAttachmentShareObj = null;
            foreach (CacheAttachmentShareObj tmp in cacheMailShareObj.CacheAttachmentShareList)
            {
                if (tmp.OnlyAttachment == attachmentid)
                {
                    tmpCacheAttachmentShareObj = tmp;
                    break;

                }
            }
            return tmpCacheAttachmentShareObj;
        }

        public void InsertCacheAttachmentShareObj(CacheMailShareObj cachemailshareobj, CacheAttachmentShareObj cacheattachmentshareobj)
        {
            cachemailshareobj.CacheAttachmentShareList.Add(cacheattachmentshareobj);
        }

        private object _MailItemObj;

        public object MailItemObj
        {
            get { return _MailItemObj; }
            set { _MailItemObj = value; }
        }

        private List<CacheAttachmentShareObj> _CacheAttachmentShareList = new List<CacheAttachmentShareObj>();

        public List<CacheAttachmentShareObj> CacheAttachmentShareList
        {
            get { return _CacheAttachmentShareList; }
            set { _CacheAttachmentShareList = value; }
        }
        /// <summary>
        /// Static, so every CacheMailShareObj, entries included, shares one list for the life of
        /// the process.
        /// </summary>
        private static List<CacheMailShareObj> CacheMailShareList = new List<CacheMailShareObj>();
    }

    public class CacheAttachmentShareObj
    {
        private string _OnlyAttachment;

        public string OnlyAttachment
        {
            get { return _OnlyAttachment; }
            set { _OnlyAttachment = value; }
        }

        private string _AttachmentDisplayName;

        public string AttachmentDisplayName
        {
            get { return _AttachmentDisplayName; }
            set { _AttachmentDisplayName = value; }
        }
        private string _ShareLinkHtml;

        public string ShareLinkHtml
        {
            get { return _ShareLinkHtml; }
            set { _ShareLinkHtml = value; }
        }

    }
}
