/*
 * Carries one field, the version number text shown in the update tip.
 */
namespace MelbeNex
{
    /// <summary>
    /// 更新服务器上的版本文件（UpdateDownURL）
    /// </summary>
    public class VersionJson
    {
        public string VersionNum { get; set; }
    }
}
