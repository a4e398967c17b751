/*
 * Asks how to send a mail with large attachments and remembers a do-not-ask-again choice.
 * InitSendMailTipForm runs before ShowDialog to bind the user settings; without it nothing is
 * saved. The close handler writes the change back through SQLiteHelper, whichever button closed
 * the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DBHelper;

namespace MelbeNex_2010.Forms
{
    /// <summary>
    /// 发送含大附件的邮件前的提示。ShowDialog 返回 OK（用云附件发送）、Cancel（用普通附件发送）或 Abort（取消发送）；
    /// 勾选"不再提示"时保存到用户设置（SendMailTip = false）。
    /// </summary>
    public class SendMailTipForm : Form
    {
        private readonly Label tipLabel;
        private readonly CheckBox noTipCheckBox;
        /// <summary>
        /// Null until InitSendMailTipForm supplies a model; while it is null, the choice is not
        /// saved.
        /// </summary>
        private UserModel userModel;

        public SendMailTipForm()
        {
            this.Text = "提示";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(420, 150);

            tipLabel = new Label { Location = new Point(15, 15), Size = new Size(390, 50), Text = "邮件中的大附件将上传到云存储，并以下载链接的方式插入邮件正文后发送。" };
            noTipCheckBox = new CheckBox { Location = new Point(15, 70), Size = new Size(200, 24), Text = "下次不再提示" };
            Button okButton = new Button { Location = new Point(15, 108), Size = new Size(120, 28), Text = "云附件发送", DialogResult = DialogResult.OK };
            Button normalButton = new Button { Location = new Point(145, 108), Size = new Size(120, 28), Text = "普通附件发送", DialogResult = DialogResult.Cancel };
            Button abortButton = new Button { Location = new Point(275, 108), Size = new Size(120, 28), Text = "取消发送", DialogResult = DialogResult.Abort };
            this.Controls.AddRange(new Control[] { tipLabel, noTipCheckBox, okButton, normalButton, abortButton });
            // Enter chooses cloud sending.
            this.AcceptButton = okButton;
            this.FormClosed += SendMailTipForm_FormClosed;
        }

        public void InitSendMailTipForm(UserModel usermodel)
        {
            userModel = usermodel;
            // Starts checked when tips are already off; a null model leaves it unchecked.
            noTipCheckBox.Checked = usermodel != null && !usermodel.SendMailTip;
        }

        private void SendMailTipForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Writes only when tips are still on and the box is checked. Unchecking therefore
            // never turns tips back on, and a setting that is already off is not rewritten. This
            // runs for OK, Cancel and Abort alike.
            if (userModel != null && noTipCheckBox.Checked && userModel.SendMailTip)
            {
                userModel.SendMailTip = false;
                SQLiteHelper.Instance.Updata(userModel);
            }
        }
    }
}
