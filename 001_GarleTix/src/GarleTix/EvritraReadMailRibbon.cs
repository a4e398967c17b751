using Microsoft.Office.Tools.Ribbon;

namespace GarleTix
{
    /// <summary>
    /// 读邮件窗口的 Ribbon。
    /// </summary>
    public partial class EvritraReadMailRibbon : OfficeRibbon
    {
        internal RibbonButton AwaitButton;
        internal RibbonButton UserSetButton;
        internal RibbonButton LoginWebButton;

        public EvritraReadMailRibbon()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Name = "EvritraReadMailRibbon";
            this.RibbonType = "Microsoft.Outlook.Mail.Read";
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
