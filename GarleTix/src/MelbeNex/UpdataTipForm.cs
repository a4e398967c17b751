/*
 * Reusable update notice. InitUpdataTipFormAndShow fills in the version text and brings the window
 * forward. Both the close button and the title-bar close only hide it. Calls from other threads
 * are re-posted to the window's thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelbeNex
{
    /// <summary>
    /// 发现新版本时的提示窗口。窗口先隐藏着显示一次（创建句柄），之后可从任意线程调用 InitUpdataTipFormAndShow；
    /// 关闭只是隐藏，对象留给下次使用。
    /// </summary>
    public class UpdataTipForm : Form
    {
        private readonly Label versionLabel;

        public UpdataTipForm()
        {
            this.Text = "软件更新";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(360, 120);

            versionLabel = new Label { Location = new Point(15, 15), Size = new Size(330, 50) };
            Button closeButton = new Button { Location = new Point(260, 80), Size = new Size(85, 28), Text = "关闭" };
            closeButton.Click += (sender, e) => this.Hide();
            this.Controls.AddRange(new Control[] { versionLabel, closeButton });
            this.FormClosing += UpdataTipForm_FormClosing;
        }

        /// <summary>
        /// 显示新版本号。
        /// </summary>
        public void InitUpdataTipFormAndShow(VersionJson version)
        {
            if (this.InvokeRequired)
            {
                // Posts the same call to the window's thread and returns at once; the label is set
                // there.
                this.BeginInvoke(new Action<VersionJson>(InitUpdataTipFormAndShow), version);
                return;
            }
            // A null version leaves the number blank instead of throwing.
            versionLabel.Text = "发现新版本：" + (version == null ? "" : version.VersionNum) + "\r\n请下载并安装新版本。";
            // Full opacity is set before showing, whatever value it had before.
            this.Opacity = 1;
            this.Visible = true;
            this.Activate();
        }

        private void UpdataTipForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only closes by the user are turned into hiding; closes by code or by Windows
            // shutting down go ahead.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
    }
}
