/*
 * One DraftBoxMail row; it has no ID, so SQLite assigns one on insert.
 */
using System;

namespace DBHelper.Model
{
    /// <summary>
    /// 退出时保存到草稿箱的大附件邮件（按主题和创建时间识别）
    /// </summary>
    public class DraftBoxMailModel
    {
        public string MailSubject { get; set; }
        public DateTime MailCreateTime { get; set; }
    }
}
