using System;

namespace ServerHelper.Structs {
    /// <summary>
    /// 保存附件到缓存的参数：saveAction 把整个附件写到 AttachmentCachePath。
    /// </summary>
    public class SaveParam : ParamBase {
        /// <summary>
        /// 缓存中附件文件的完整路径
        /// </summary>
        public string AttachmentCachePath { get; set; }
    }
}
