using System;

namespace ServerHelper.Structs {
    /// <summary>
    /// 多线程分块上传时保存一个分块的参数：saveAction 只把第 BlockIndex 块写到 BlockAttachmentCachePath。
    /// </summary>
    public class SaveThreadParam : ParamBase {
        /// <summary>
        /// 缓存中分块文件的完整路径
        /// </summary>
        public string BlockAttachmentCachePath { get; set; }
        /// <summary>
        /// 分块序号（从 0 开始）
        /// </summary>
        public int BlockIndex { get; set; }
    }
}
