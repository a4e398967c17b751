namespace RalreRio
{
    /// <summary>
    /// 哪些角画成圆角。
    /// </summary>
    public enum RoundStyle
    {
        None,
        All,
    }
}
