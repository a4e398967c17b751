/*
 * Compose-window variant of EvritraRibbon that also keeps one EvritraMailItem per ribbon instance
 * for its window's mail.
 */
using MelbeNex;

namespace GarleTix
{
    /// <summary>
    /// 写邮件窗口的 Ribbon。currentEvritraMailItem 记录本窗口邮件已插入的分享位置（ShareIndex），
    /// 上传成功后新的分享链接接在它后面。
    /// </summary>
    public partial class EvritraMailRibbon : EvritraRibbon
    {
        public EvritraMailItem currentEvritraMailItem = new EvritraMailItem();

        public EvritraMailRibbon() : base("EvritraMailRibbon", "Microsoft.Outlook.Mail.Compose")
        {
        }
    }
}
