namespace MelbeNex
{
    /// <summary>
    /// 附件上传状态
    /// </summary>
    public enum UploadStates
    {
        /// <summary>
        /// 正在上传
        /// </summary>
        Begin,
        /// <summary>
        /// 上传失败
        /// </summary>
        Fail,
        /// <summary>
        /// 上传成功
        /// </summary>
        Sucess
    }
}
