/*
 * Builds an Outlook explorer command bar with three caption-only buttons and forwards their clicks
 * to this class's events. StartStoryboard and StopStoryboard animate the first button's caption
 * from a thread-pool timer. CreateCommandBar must run first; until then AwaitButton is null and
 * the storyboard calls leave no caption to change.
 */
using System;
using System.Threading;
using Microsoft.Office.Tools.Ribbon;
using Office = Microsoft.Office.Core;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace GarleTix
{
    /// <summary>
    /// Outlook 2007 没有 Ribbon 的主窗口：在资源管理器窗口上建 "Evritra" 工具栏（等待上传、设置、访问网盘），
    /// 点击时引发 AwaitClick / UserSetClick / WebSiteClick；上传期间"等待上传"按钮的标题做动画。
    /// </summary>
    public class EvritraExplorerCommandBar
    {
        private const string AwaitCaption = "等待上传";

        private Office.CommandBar commandBar;
        private object missing;
        private Timer storyboardTimer;
        private int storyboardFrame;

        public event EventHandler<RibbonControlEventArgs> AwaitClick;
        public event EventHandler<RibbonControlEventArgs> UserSetClick;
        public event EventHandler<RibbonControlEventArgs> WebSiteClick;

        public Office.CommandBarButton AwaitButton { get; private set; }

        public void CreateCommandBar(Outlook.Application app, object missing)
        {
            // Kept for the Controls.Add calls in AddButton.
            this.missing = missing;
            commandBar = app.ActiveExplorer().CommandBars.Add("Evritra", Office.MsoBarPosition.msoBarTop, missing, true);
            // The handler is read when the button is clicked, not now, so subscribers added after
            // the bar is built still receive clicks.
            AwaitButton = AddButton(AwaitCaption, () => AwaitClick);
            // Stays disabled until a caller enables it.
            AwaitButton.Enabled = false;
            AddButton("设置", () => UserSetClick);
            AddButton("访问网盘", () => WebSiteClick);
            commandBar.Visible = true;
        }

        private Office.CommandBarButton AddButton(string caption, Func<EventHandler<RibbonControlEventArgs>> click)
        {
            Office.CommandBarButton button = (Office.CommandBarButton)commandBar.Controls.Add(Office.MsoControlType.msoControlButton, missing, missing, missing, true);
            button.Style = Office.MsoButtonStyle.msoButtonCaption;
            button.Caption = caption;
            button.Click += (Office.CommandBarButton Ctrl, ref bool CancelDefault) =>
            {
                EventHandler<RibbonControlEventArgs> handler = click();
                if (handler != null)
                {
                    // The sender is the clicked button and e is null, so handlers must not use e.
                    handler(Ctrl, null);
                }
            };
            return button;
        }

        /// <summary>
        /// 开始上传动画："等待上传"按钮标题后的点每半秒变化一次。
        /// </summary>
        public void StartStoryboard()
        {
            lock (this)
            {
                // Guards against a second start during the animation adding a second timer.
                if (storyboardTimer == null && AwaitButton != null)
                {
                    storyboardFrame = 0;
                    // Fires at once and then every 500 ms on a thread-pool thread; frame % 4
                    // cycles the dots through 1, 2, 3 and 0.
                    storyboardTimer = new Timer(_ => AwaitButton.Caption = AwaitCaption + new string('.', ++storyboardFrame % 4), null, 0, 500);
                }
            }
        }

        public void StopStoryboard()
        {
            lock (this)
            {
                if (storyboardTimer != null)
                {
                    storyboardTimer.Dispose();
                    storyboardTimer = null;
                }
                if (AwaitButton != null)
                {
                    // Puts back the plain caption, whatever frame the animation was on.
                    AwaitButton.Caption = AwaitCaption;
                }
            }
        }
    }
}
