using Microsoft.Office.Tools.Ribbon;

namespace GarleTix
{
    /// <summary>
    /// 两个 Ribbon 共用的 "Evritra" 选项卡：等待上传、设置、访问网盘三个按钮，点击交给 ThisAddIn 的按钮事件。
    /// </summary>
    internal static class EvritraRibbonButtons
    {
        /// <summary>
        /// 在 ribbon 上建选项卡和按钮，返回需要登录才能用的"等待上传"按钮。
        /// </summary>
        internal static RibbonButton Create(OfficeRibbon ribbon, out RibbonButton userSetButton, out RibbonButton loginWebButton)
        {
            RibbonTab tab = new RibbonTab { Name = "EvritraTab", Label = "Evritra" };
            tab.ControlId.ControlIdType = RibbonControlIdType.Custom;
            RibbonGroup group = new RibbonGroup { Name = "EvritraGroup", Label = "云附件" };

            RibbonButton awaitButton = new RibbonButton { Name = "AwaitButton", Label = "等待上传", ShowImage = true, Enabled = false };
            awaitButton.Click += (sender, e) => Globals.ThisAddIn.AwaitButton_Click(sender, e);
            userSetButton = new RibbonButton { Name = "UserSetButton", Label = "设置", ShowImage = true };
            userSetButton.Click += (sender, e) => Globals.ThisAddIn.UserSetButton_Click(sender, e);
            loginWebButton = new RibbonButton { Name = "LoginWebButton", Label = "访问网盘", ShowImage = true };
            loginWebButton.Click += (sender, e) => Globals.ThisAddIn.LoginWebButton_Click(sender, e);

            group.Items.Add(awaitButton);
            group.Items.Add(userSetButton);
            group.Items.Add(loginWebButton);
            tab.Groups.Add(group);
            ribbon.Tabs.Add(tab);
            return awaitButton;
        }
    }
}
