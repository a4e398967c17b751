namespace CommonHelper.Def
{
    /// <summary>
    /// 加载项共用的对象。NLogger 为 null 时，使用它的窗口自己创建日志。
    /// </summary>
    public static class GlobalVariables
    {
        public static ILogger NLogger;
    }
}
