using System;
using System.Drawing;
using System.Windows.Forms;

namespace UnInstall
{
    /// <summary>
    /// 模态提示框：显示标题和消息，确定返回 DialogResult.OK，取消返回 DialogResult.Cancel。
    /// </summary>
    public class FrmMsg : Form
    {
        public FrmMsg(string title, string message, bool showCancel)
        {
            string ok = CommonHelper.Language.LanguageManager.GetString(CommonHelper.Language.LD_STRING_TABLE.IDS_UNINSTALL_UI_MSG_DLG_BTN_OK);
            string cancel = CommonHelper.Language.LanguageManager.GetString(CommonHelper.Language.LD_STRING_TABLE.IDS_UNINSTALL_UI_BTN_CANCEL);

            Label lblMessage = new Label { Text = message, Location = new Point(20, 20), Size = new Size(380, 90) };
            Button btnOK = new Button { Text = ok, DialogResult = DialogResult.OK, Location = new Point(showCancel ? 210 : 310, 120), Size = new Size(90, 28) };
            Button btnCancel = new Button { Text = cancel, DialogResult = DialogResult.Cancel, Location = new Point(310, 120), Size = new Size(90, 28), Visible = showCancel };

            this.Text = title;
            this.ClientSize = new Size(420, 165);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.Controls.AddRange(new Control[] { lblMessage, btnOK, btnCancel });
        }
    }
}
