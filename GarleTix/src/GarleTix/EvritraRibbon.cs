/*
 * Builds, in code, one custom tab holding one group of three buttons, each forwarding its Click to
 * the matching handler on Globals.ThisAddIn. Subclasses pass the ribbon name and the Outlook
 * window type it appears in.
 */
using Microsoft.Office.Tools.Ribbon;

namespace GarleTix
{
    /// <summary>
    /// 写邮件、读邮件两个 Ribbon 共用的 "Evritra" 选项卡：等待上传、设置、访问网盘三个按钮，点击交给 ThisAddIn 的按钮事件。
    /// </summary>
    public abstract class EvritraRibbon : OfficeRibbon
    {
        internal RibbonButton AwaitButton;
        internal RibbonButton UserSetButton;
        internal RibbonButton LoginWebButton;

        protected EvritraRibbon(string name, string ribbonType)
        {
            this.Name = name;
            this.RibbonType = ribbonType;

            RibbonTab tab = new RibbonTab { Name = "EvritraTab", Label = "Evritra" };
            // Custom marks the tab as a new tab rather than an existing built-in one.
            tab.ControlId.ControlIdType = RibbonControlIdType.Custom;
            RibbonGroup group = new RibbonGroup { Name = "EvritraGroup", Label = "云附件" };

            // Starts disabled until SetEnabled(true) is called.
            AwaitButton = new RibbonButton { Name = "AwaitButton", Label = "等待上传", ShowImage = true, Enabled = false };
            // Globals.ThisAddIn is looked up at click time, not during construction.
            AwaitButton.Click += (sender, e) => Globals.ThisAddIn.AwaitButton_Click(sender, e);
            UserSetButton = new RibbonButton { Name = "UserSetButton", Label = "设置", ShowImage = true };
            UserSetButton.Click += (sender, e) => Globals.ThisAddIn.UserSetButton_Click(sender, e);
            LoginWebButton = new RibbonButton { Name = "LoginWebButton", Label = "访问网盘", ShowImage = true };
            LoginWebButton.Click += (sender, e) => Globals.ThisAddIn.LoginWebButton_Click(sender, e);

            group.Items.Add(AwaitButton);
            group.Items.Add(UserSetButton);
            group.Items.Add(LoginWebButton);
            tab.Groups.Add(group);
            this.Tabs.Add(tab);
        }

        /// <summary>
        /// 登录后才能用的按钮随登录状态启用或禁用。
        /// </summary>
        public void SetEnabled(bool enabled)
        {
            // Only AwaitButton follows the login state; the other two buttons stay enabled.
            this.AwaitButton.Enabled = enabled;
        }
    }
}
