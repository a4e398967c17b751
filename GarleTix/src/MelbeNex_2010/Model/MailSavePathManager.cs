using System.Collections.Generic;
using System.Linq;

namespace MelbeNex_2010.Model
{
    /// <summary>
    /// 各邮件的 MailSavePath，按邮件对象（引用）查找
    /// </summary>
    public class MailSavePathManager
    {
        private static readonly MailSavePathManager instance = new MailSavePathManager();

        public static MailSavePathManager Instance
        {
            get { return instance; }
        }

        private MailSavePathManager()
        {
        }

        private readonly List<MailSavePath> mailSavePathList = new List<MailSavePath>();

        /// <summary>
        /// 找不到返回 null
        /// </summary>
        public MailSavePath FindMailSavePathByMailItemObj(object mailItemObj)
        {
            lock (mailSavePathList)
            {
                return mailSavePathList.FirstOrDefault(m => m.MailItemObj == mailItemObj);
            }
        }

        public void AddMailSavePath(MailSavePath mailSavePath)
        {
            lock (mailSavePathList)
            {
                mailSavePathList.Add(mailSavePath);
            }
        }

        /// <summary>
        /// 没有这封邮件时什么也不做
        /// </summary>
        public void RemoveMailSavePathByMailItemObj(object mailItemObj)
        {
            lock (mailSavePathList)
            {
                mailSavePathList.RemoveAll(m => m.MailItemObj == mailItemObj);
            }
        }
    }
}
