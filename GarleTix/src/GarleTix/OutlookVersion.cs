namespace GarleTix
{
    /// <summary>
    /// Outlook 版本（由 Application.Version 的主版本号得到），名称写进请求的 User-Agent。
    /// </summary>
    public enum OutlookVersion
    {
        Unknown,
        Outlook95,
        Outlook97,
        Outlook2000,
        OutlookXP,
        Outlook2003,
        Outlook2007,
        Outlook2010,
        Outlook2013,
        Outlook2016
    }
}
