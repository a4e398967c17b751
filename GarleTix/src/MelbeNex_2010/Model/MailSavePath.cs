using System;

namespace MelbeNex_2010.Model
{
    /// <summary>
    /// 一封邮件的云附件在网盘上的保存目录，以及从本地选择文件上传的任务状态
    /// </summary>
    public class MailSavePath
    {
        /// <summary>
        /// 邮件对象，按引用比较
        /// </summary>
        public object MailItemObj { get; set; }

        public string SaveToSkyPath { get; set; }

        /// <summary>
        /// 从本地选择的文件是否已全部上传
        /// </summary>
        public bool UploadComplete { get; set; }

        /// <summary>
        /// 取消未完成的上传任务；可以为 null
        /// </summary>
        public Action CancleTask { get; set; }
    }
}
