/*
 * One RecordMail row; UploadLastMailTime is stored as DateTime ticks in an INTEGER column.
 */
using System;

namespace DBHelper.Model
{
    /// <summary>
    /// 最后一封附件全部备份成功的收件邮件
    /// </summary>
    public class RecordMailModel
    {
        public string UploadLastMailName { get; set; }
        public DateTime UploadLastMailTime { get; set; }
    }
}
