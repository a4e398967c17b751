/*
 * Passes EvritraRibbon the read-window ribbon type, so the same tab appears on opened mail.
 */
namespace GarleTix
{
    /// <summary>
    /// 读邮件窗口的 Ribbon。
    /// </summary>
    public partial class EvritraReadMailRibbon : EvritraRibbon
    {
        public EvritraReadMailRibbon() : base("EvritraReadMailRibbon", "Microsoft.Outlook.Mail.Read")
        {
        }
    }
}
