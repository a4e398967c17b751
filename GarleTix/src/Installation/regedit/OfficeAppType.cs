/*
 * Enumerates Office applications; values are implicit integers from zero, so Word is 0.
 */
namespace Installation.regedit
{
    /// <summary>
    /// Office应用程序枚举
    /// </summary>
    public enum OfficeAppType
    {
        Word,
        Excel,
        Outlook,
        Access,
        PowerPoint,
        FrontPage
    }
}
