/*
 * One UserInfo row; SQLiteHelper maps each property to the column of the same name, and UserName
 * is the key its updates match on.
 */
using System;

namespace DBHelper
{
    /// <summary>
    /// 用户信息（登录账号及附件设置）
    /// </summary>
    public class UserModel
    {
        public string UserName { get; set; }
        public string PassWord { get; set; }
        /// <summary>是否使用云附件</summary>
        public bool AttachmentType { get; set; }
        /// <summary>是否自动备份收到邮件的附件</summary>
        public bool AutoTransfer { get; set; }
        public bool FanWei { get; set; }
        public bool FileType { get; set; }
        /// <summary>不上传的文件类型，用逗号分开</summary>
        public string FileFilter { get; set; }
        /// <summary>单位MB</summary>
        public double MinAttchmentSize { get; set; }
        /// <summary>单位MB，-1表示不限制</summary>
        public double MaxAttchmentSize { get; set; }
        /// <summary>
        /// LastUser only considers rows where this is true.
        /// </summary>
        public bool IsLastLoginStatus { get; set; }
        /// <summary>
        /// Stored as ticks, so later logins sort higher.
        /// </summary>
        public DateTime LastLoginTime { get; set; }
        public bool SendMailTip { get; set; }
        public string ShareFile { get; set; }
        public int ValidTimeInt { get; set; }
    }
}
