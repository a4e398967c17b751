/*
 * Edits the server address held in the shared ThisAddIn.CurrentAdvancedSettingsModel. Pressing OK
 * normalizes the text and records in the static IsReLogin whether it changed. It then writes the
 * model to SQLite by update or insert. Cancel closes without touching the model.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DBHelper;
using GarleTix;

namespace MelbeNex
{
    /// <summary>
    /// 高级设置对话框：服务器地址。确定时保存到当前高级设置和数据库；地址改变后需要重新登录（IsReLogin）。
    /// </summary>
    public class EvritraAdvancedSettings : Form
    {
        /// <summary>
        /// Static, so it keeps its value after the dialog closes; each OK overwrites it.
        /// </summary>
        public static bool IsReLogin = false;

        private readonly TextBox serverAddressTextBox;

        public EvritraAdvancedSettings()
        {
            this.Text = "高级设置";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(400, 110);

            Label label = new Label { Location = new Point(15, 18), Size = new Size(90, 24), Text = "服务器地址：" };
            // Starts from the model's current address. If the saved address already ends in a
            // slash, OK with no edits leaves IsReLogin false.
            serverAddressTextBox = new TextBox { Location = new Point(105, 15), Size = new Size(280, 24), Text = ThisAddIn.CurrentAdvancedSettingsModel.ServerAddress };
            Button okButton = new Button { Location = new Point(210, 65), Size = new Size(85, 28), Text = "确定", DialogResult = DialogResult.OK };
            Button cancelButton = new Button { Location = new Point(300, 65), Size = new Size(85, 28), Text = "取消", DialogResult = DialogResult.Cancel };
            okButton.Click += OkButton_Click;
            this.Controls.AddRange(new Control[] { label, serverAddressTextBox, okButton, cancelButton });
            this.AcceptButton = okButton;
            this.CancelButton = cancelButton;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            string address = serverAddressTextBox.Text.Trim();
            // Adds a trailing slash: "srv/api" becomes "srv/api/", and blank input becomes "/".
            if (!address.EndsWith("/"))
            {
                address += "/";
            }
            // The comparison happens after normalizing, so typing the saved address without its
            // slash does not force a new login.
            IsReLogin = address != ThisAddIn.CurrentAdvancedSettingsModel.ServerAddress;
            ThisAddIn.CurrentAdvancedSettingsModel.ServerAddress = address;
            // The model's ID decides between update and insert, so the first save creates the row.
            if (SQLiteHelper.Instance.IsExistAdvancedSetting(ThisAddIn.CurrentAdvancedSettingsModel.ID))
            {
                SQLiteHelper.Instance.UpdataAdvancedSetting(ThisAddIn.CurrentAdvancedSettingsModel);
            }
            else
            {
                SQLiteHelper.Instance.InsertAdvancedSetting(ThisAddIn.CurrentAdvancedSettingsModel);
            }
        }
    }
}
