namespace CommonHelper.Language
{
    /// <summary>
    /// Interface languages offered to the user. Auto = 0 is also the enum's default value. The
    /// later members take 1 to 4 in declaration order, so inserting a member shifts the numbers of
    /// those after it.
    /// </summary>
    public enum LD_LANG
    {
        None = -1,          // 未选择
        Auto = 0,           // 自动检测
        English,            // 英文
        ChineseSimplified,  // 简体中文
        ChineseTraditional, //繁体中文
        Japanese            // 日文
    };
}
