namespace MelbeNex
{
    /// <summary>
    /// v2/account/info/get 的返回（JavaScriptSerializer 按名称不分大小写填充）
    /// </summary>
    public class AccountJson
    {
        public string Company { get; set; }
    }
}
