using MelbeNex;
using Microsoft.Office.Tools.Ribbon;

namespace GarleTix
{
    /// <summary>
    /// 写邮件窗口的 Ribbon。currentEvritraMailItem 记录本窗口邮件已插入的分享位置（ShareIndex），
    /// 上传成功后新的分享链接接在它后面。
    /// </summary>
    public partial class EvritraMailRibbon : OfficeRibbon
    {
        public EvritraMailItem currentEvritraMailItem = new EvritraMailItem();

        internal RibbonButton AwaitButton;
        internal RibbonButton UserSetButton;
        internal RibbonButton LoginWebButton;

        public EvritraMailRibbon()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Name = "EvritraMailRibbon";
            this.RibbonType = "Microsoft.Outlook.Mail.Compose";
            this.AwaitButton = EvritraRibbonButtons.Create(this, out this.UserSetButton, out this.LoginWebButton);
        }

        /// <summary>
        /// 登录后才能用的按钮随登录状态启用或禁用。
        /// </summary>
        public void SetEnabled(bool enabled)
        {
            this.AwaitButton.Enabled = enabled;
        }
    }
}
