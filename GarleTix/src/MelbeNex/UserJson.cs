namespace MelbeNex
{
    /// <summary>
    /// v2/user/info/get 的返回（JavaScriptSerializer 按名称不分大小写填充）
    /// </summary>
    public class UserJson
    {
        public string User_id { get; set; }

        public long Uid { get; set; }

        public string Account_id { get; set; }

        public string Email { get; set; }

        /// <summary>
        /// 已用空间（字节）
        /// </summary>
        public long Used { get; set; }

        /// <summary>
        /// 空间配额（字节）
        /// </summary>
        public long Quota { get; set; }
    }
}
