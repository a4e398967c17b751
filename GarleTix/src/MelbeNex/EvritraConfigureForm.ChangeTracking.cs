/*
 * Tracks which settings controls differ from the stored settings and enables the save button
 * (SetButton) and the certification button (StartRenZhengBtn) to match. TextChanged handlers
 * compare trimmed text with ThisAddIn.CurrentAdvancedSettingsModel or ThisAddIn.CurrentUserModel.
 * They then add or remove a ChangeSource entry in ChangeSourceList, and for the two address boxes
 * also in QiYongChangeSourceList. Every add, delete or clear recomputes the matching button from
 * its list's count, so a button stays enabled while at least one entry remains. The remaining
 * handlers swap button images on mouse events, move the login controls when the server group's
 * visibility changes, map Enter to login, and start a version request.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using CommonHelper;
using MelbeNex_2007;
using MelbeNex_2007.Forms;
using Microsoft.Office.Core;
using ServerHelper.Def;
using ServerHelper.Enum;
using DBHelper;
using GarleTix;

#endregion

namespace MelbeNex
{
    public partial class EvritraConfigureForm : BaseForm
    {
        #region Delegat

        /// <summary>
        /// The delegates in this region take the target control and its new value as parameters,
        /// which is the shape a call through Control.Invoke needs to update a control from another
        /// thread.
        /// </summary>
        public delegate void SetSelectedIndexDelegate(ComboBox combobox, int index);
        /// <summary>
        ///   委托：设置Tab页是否显示
        /// </summary>
        /// <param name = "tabenum"></param>
        public delegate void SetTabVisibleDelegate(TabEnum tabenum);


        /// <summary>
        ///   委托设置控件显示文本
        /// </summary>
        /// <param name = "ctrl"></param>
        /// <param name = "str"></param>
        public delegate void SetTextDelegate(Control ctrl, string str);

        public delegate void SetTextBoxDelegate(TextBox textbox, string text);

        /// <summary>
        ///   委托：设置控件是否可用
        /// </summary>
        /// <param name = "control"></param>
        /// <param name = "enabled"></param>
        public delegate void SetEnabledDelegate(Control control, bool enabled);
        private delegate void SetAccountButtonEnabledDelegate();//设置登录按钮可用
        private delegate void SetFormDelegate(object form);
        public delegate void SetCheckedDelegate(CheckBox checkbox, bool ischeck);
        private delegate void SetImageMapDelegate(string path);

        /// <summary>
        ///   异步初始化界面委托，有objec类型的参数
        /// </summary>
        /// <param name = "usermodel"></param>
        public delegate void AsyncInitConfigureFormDelegate(UserModel usermodel);

        /// <summary>
        /// Explicit values 0 to 4 fix each tab's integer, so casts between int and TabEnum keep
        /// working if members are reordered.
        /// </summary>
        public enum TabEnum
        {
            DaiLiTab = 0,
            FuWuQiTab = 1,
            LoginBeforeTab = 2,
            AttachmentTab = 3,
            LoginAfterTab = 4,
        }

        #endregion

        #region UpdataShow

        /// <summary>
        /// Trimmed text is compared with the stored ServerAddress; for example, stored "host" and
        /// typed "host " count as unchanged and the source is removed. If no settings model is
        /// loaded, any text counts as a change.
        /// </summary>
        private void EvritraServerAddressTB_TextChanged(object sender, EventArgs e)
        {

            //0、获取当前TextBox文本
            string tbtext = EvritraServerAddressTB.Text.Trim();
            //1、判断选择文本是否发生改变
            if (ThisAddIn.CurrentAdvancedSettingsModel != null && tbtext == ThisAddIn.CurrentAdvancedSettingsModel.ServerAddress)
            {
                // The server address feeds both trackers, so matching text clears it from the save
                // list and from the certification list.
                DeleteChangeSource(ChangeSource.EvritraServerAddressTB);
                DeleteQiYongChangeSource(ChangeSource.EvritraServerAddressTB);
            }
            else
            {
                AddChangeSouce(ChangeSource.EvritraServerAddressTB);
                AddQiYongChangeSouce(ChangeSource.EvritraServerAddressTB);
            }
        }

        /// <summary>
        /// Same logic as the server address box, but compared against the stored
        /// CertificationAddress.
        /// </summary>
        private void CertificationAddressTB_TextChanged(object sender, EventArgs e)
        {

            //0、获取当前TextBox文本
            string tbtext = CertificationAddressTB.Text.Trim();
            //1、判断选择文本是否发生改变
            if (ThisAddIn.CurrentAdvancedSettingsModel != null && tbtext == ThisAddIn.CurrentAdvancedSettingsModel.CertificationAddress)
            {
                DeleteChangeSource(ChangeSource.CertificationAddressTB);
                DeleteQiYongChangeSource(ChangeSource.CertificationAddressTB);
            }
            else
            {
                AddChangeSouce(ChangeSource.CertificationAddressTB);
                AddQiYongChangeSouce(ChangeSource.CertificationAddressTB);
            }
        }


        private void ProxyCheckPasswordCB_TextChanged(object sender, EventArgs e)
        {
        }


        private void FormCloseButton_MouseDown(object sender, MouseEventArgs e)
        {
            // The close button swaps between pressed, hover and normal images by mouse state, and
            // both MouseUp and MouseLeave restore the normal image.
            FormCloseButton.BackColor = Color.Transparent;
            FormCloseButton.BackgroundImage = MelbeNex_2007.Properties.Resources.SettingClose_Press;
        }

        private void FormCloseButton_MouseUp(object sender, MouseEventArgs e)
        {
            FormCloseButton.BackColor = Color.Transparent;
            FormCloseButton.BackgroundImage = MelbeNex_2007.Properties.Resources.SettingClose_Normal;
        }

        private void FormCloseButton_MouseEnter(object sender, EventArgs e)
        {
            FormCloseButton.BackColor = Color.Transparent;
            FormCloseButton.BackgroundImage = MelbeNex_2007.Properties.Resources.SettingClose_Hover;
        }

        private void FormCloseButton_MouseLeave(object sender, EventArgs e)
        {
            FormCloseButton.BackColor = Color.Transparent;
            FormCloseButton.BackgroundImage = MelbeNex_2007.Properties.Resources.SettingClose_Normal;
        }


        /// <summary>
        ///   保存按钮鼠标进入事件
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void OKButton_MouseEnter(object sender, EventArgs e)
        {
            ((Button)sender).BackgroundImage = MelbeNex_2007.Properties.Resources.BtnBg76_27_Hover;
        }

        /// <summary>
        ///   保存按钮鼠标移开事件
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void OKButton_MouseLeave(object sender, EventArgs e)
        {
            ((Button)sender).BackgroundImage = MelbeNex_2007.Properties.Resources.BtnBg76_27_Normal;
        }

        /// <summary>
        ///   保存按钮鼠标松开事件
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void OKButton_MouseUp(object sender, MouseEventArgs e)
        {
            ((Button)sender).BackgroundImage = MelbeNex_2007.Properties.Resources.BtnBg76_27_Normal;
        }


        /// <summary>
        ///   保存按钮鼠标按下事件
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void OKButton_MouseDown(object sender, MouseEventArgs e)
        {
            ((Button)sender).BackgroundImage = MelbeNex_2007.Properties.Resources.BtnBg76_27_Press;
        }


        /// <summary>
        ///   保存按钮状态改变事件
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void OKButton_EnabledChanged(object sender, EventArgs e)
        {
            // Runs whenever Enabled flips, including changes made from code, so a disabled button
            // always shows the NoEnabled image.
            if (((Button)sender).Enabled)
            {
                ((Button)sender).BackgroundImage = MelbeNex_2007.Properties.Resources.BtnBg76_27_Normal;
            }
            else
            {
                ((Button)sender).BackgroundImage = MelbeNex_2007.Properties.Resources.BtnBg76_27_NoEnabled;
            }
        }

        private void TabAttachmentButton_EnabledChanged(object sender, EventArgs e)
        {
        }

        private void TabAttachmentButton_MouseDown(object sender, MouseEventArgs e)
        {
            ((Button)sender).BackgroundImage = MelbeNex_2007.Properties.Resources.TabBtn_Press;
        }

        private void TabAttachmentButton_MouseEnter(object sender, EventArgs e)
        {
            ((Button)sender).BackgroundImage = MelbeNex_2007.Properties.Resources.TabBtn_Hover;
        }

        private void TabAttachmentButton_MouseLeave(object sender, EventArgs e)
        {
            // A Tag of "Select" marks the selected tab button, which keeps its image; any other
            // tab button drops its background image when the mouse leaves or is released.
            if (((Button)sender).Tag.ToString() != "Select")
            {
                ((Button)sender).BackgroundImage = null;
            }
        }

        private void TabAttachmentButton_MouseUp(object sender, MouseEventArgs e)
        {
            if (((Button)sender).Tag.ToString() != "Select")
            {
                ((Button)sender).BackgroundImage = null;
            }
        }



        /// <summary>
        ///   服务器地址可见性改变事件
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void FuWuQiGB_VisibleChanged(object sender, EventArgs e)
        {
            // With certification on, each login control sits 34 scaled units lower (141 vs 107,
            // 144 vs 110) and the group grows from 147 to 181 in height. Coordinates pass through
            // GetToDPIX/GetToDPIY with the form's DPI rates. A null settings model falls back to
            // the compact layout.
            if (ThisAddIn.CurrentAdvancedSettingsModel != null && ThisAddIn.CurrentAdvancedSettingsModel.UseCertification)
            {
                //认证选中 参数选中
                LoginPic.Location = new Point(CommonConfigure.GetToDPIX(188, DPIXRate), CommonConfigure.GetToDPIY(141, DPIYRate));
                AccountButton.Location = new Point(CommonConfigure.GetToDPIX(235, DPIXRate), CommonConfigure.GetToDPIY(144, DPIYRate));
                passwordLB.Location = new Point(CommonConfigure.GetToDPIX(316, DPIXRate), CommonConfigure.GetToDPIY(149, DPIYRate));
                Line.Location = new Point(CommonConfigure.GetToDPIX(320, DPIXRate), CommonConfigure.GetToDPIY(162, DPIYRate));
                logingroup.Size = new Size(CommonConfigure.GetToDPIX(480, DPIXRate), CommonConfigure.GetToDPIY(181, DPIYRate));
            }
            else
            {
                //认证选中 参数未选中
                //认证未选中 参数未选中
                LoginPic.Location = new Point(CommonConfigure.GetToDPIX(188, DPIXRate), CommonConfigure.GetToDPIY(107, DPIYRate));
                AccountButton.Location = new Point(CommonConfigure.GetToDPIX(235, DPIXRate), CommonConfigure.GetToDPIY(110, DPIYRate));
                passwordLB.Location = new Point(CommonConfigure.GetToDPIX(316, DPIXRate), CommonConfigure.GetToDPIY(115, DPIYRate));
                Line.Location = new Point(CommonConfigure.GetToDPIX(320, DPIXRate), CommonConfigure.GetToDPIY(128, DPIYRate));
                logingroup.Size = new Size(CommonConfigure.GetToDPIX(480, DPIXRate), CommonConfigure.GetToDPIY(147, DPIYRate));
            }
        }



        #endregion



        /// <summary>
        ///   回车事件，响应快捷键
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void PassWordTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyChar 13 is carriage return, so Enter triggers login; AccountButton_Click is
            // called with null sender and args and must not rely on them.
            if (e.KeyChar == 13)
            {
                AccountButton_Click(null, null);
            }
        }

        /// <summary>
        /// Show followed by Visible = false creates the tip form's window but keeps it hidden, and
        /// the add-in is hidden as well. The completion handler is subscribed before the request is
        /// sent, so a quick reply still reaches it.
        /// </summary>
        private void UpdateLB_LinkClicked(object sender, EventArgs e)
        {
            ThisAddIn.updataTipForm = new UpdataTipForm();
            ThisAddIn.updataTipForm.Show();
            ThisAddIn.Visible = false;
            ThisAddIn.updataTipForm.Visible = false;
            ServerApi.BeginGetVersionCompleteEvent += ServerApi_BeginGetVersionCompleteEvent;
            ServerApi.SendGetVersion(CommonConfigure.UpdateDownURL, PageCode.UpdataVersion);

        }

        private void UpdateLB_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                Logger.Debugs("AdvancedSettingLB_MouseDown Begin...");
                // Red marks the link as pressed; MouseUp restores the normal blue (18, 149, 209).
                UpdateLB.ForeColor = Color.Red;
                Logger.Debugs("AdvancedSettingLB_MouseDown End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("AdvancedSettingLB_MouseDown Ex...");
                Logger.Debugs(ex);

            }
        }

        private void UpdateLB_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                Logger.Debugs("AdvancedSettingsLB_MouseUp Begin...");
                UpdateLB.ForeColor = Color.FromArgb(18, 149, 209);//新的颜色
                Logger.Debugs("AdvancedSettingsLB_MouseUp End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("AdvancedSettingsLB_MouseUp Ex...");
                Logger.Debugs(ex);

            }

        }
        private void FileTB_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void FileTB_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void FileTB_TextChanged(object sender, EventArgs e)
        {

            //0、获取当前TextBox文本
            string tbtext = FileTB.Text.Trim();

            // When the stored filter is empty, the box's hint text counts as unchanged. For
            // example, FileFilter "" with the text "用逗号分开(例如:.doc,.xls)" removes the source, and
            // an empty box also matches "" in the else branch. Only the save list is affected.
            // With no user model loaded, the handler does nothing.
            if (ThisAddIn.CurrentUserModel != null && ThisAddIn.CurrentUserModel.FileFilter == "" && tbtext == "用逗号分开(例如:.doc,.xls)")
            {
                DeleteChangeSource(ChangeSource.FileTB);
            }
            else if (ThisAddIn.CurrentUserModel != null)
            {
                if (tbtext == ThisAddIn.CurrentUserModel.FileFilter)
                {
                    DeleteChangeSource(ChangeSource.FileTB);
                }
                else
                {
                    AddChangeSouce(ChangeSource.FileTB);
                }
            }
        }
        /// <summary>
        ///   添加保存按钮可用变更源
        /// </summary>
        private void AddChangeSouce(ChangeSource changesource)
        {
            // The Exists check keeps each source at most once, so one Remove call in
            // DeleteChangeSource takes it out completely. List.Remove drops only the first
            // occurrence, so without the check a duplicate would leave the button enabled after
            // the user reverts the text.
            if (!ChangeSourceList.Exists(e => e == changesource))
            {
                ChangeSourceList.Add(changesource);
            }
            if (ChangeSourceList.Count != 0)
            {
                SetButtonEnabled();
            }
            else
            {
                SetButtonEnabled(false);
            }
        }


        /// <summary>
        ///   删除保存按钮可用变更源
        /// </summary>
        private void DeleteChangeSource(ChangeSource changesource)
        {
            // Deleting a source that is not in the list leaves the list unchanged but still
            // refreshes the button from the current count.
            if (ChangeSourceList.Exists(e => e == changesource))
            {
                ChangeSourceList.Remove(changesource);
            }
            if (ChangeSourceList.Count != 0)
            {
                SetButtonEnabled();
            }
            else
            {
                SetButtonEnabled(false);
            }
        }

        /// <summary>
        /// 清空
        /// </summary>
        private void ClearChangeSource()
        {
            // After Clear the count is zero, so this always disables the save button and discards
            // every pending change marker.
            ChangeSourceList.Clear();
            if (ChangeSourceList.Count != 0)
            {
                SetButtonEnabled();
            }
            else
            {
                SetButtonEnabled(false);
            }
        }

        /// <summary>
        ///   保存按钮可用设置
        /// </summary>
        /// <param name = "enabled"></param>
        private void SetButtonEnabled(bool enabled = true)
        {
            try
            {
                Logger.Debugs("SetButtonEnabled Begin...");

                // Enabled uses black text and the normal image; disabled uses the form's
                // BtnForeColorNoEnabled and BtnBackImageNoEnabled values. Any exception is logged
                // and swallowed, which can leave the button only partly restyled.
                SetButton.Enabled = enabled;

                if (enabled)
                {
                    SetButton.ForeColor = Color.Black;
                    SetButton.BackgroundImage = MelbeNex_2007.Properties.Resources.BtnBg76_27_Normal;
                }
                else
                {
                    SetButton.ForeColor = BtnForeColorNoEnabled;
                    SetButton.BackgroundImage = BtnBackImageNoEnabled;
                }
                Logger.Debugs("SetButtonEnabled End...");

            }
            catch (Exception ex)
            {
                Logger.Debugs("SetButtonEnabled Ex...");
                Logger.Debugs(ex);

            }
        }




        /// <summary>
        ///   添加认证按钮可用变更源
        /// </summary>
        private void AddQiYongChangeSouce(ChangeSource changesource)
        {
            // Mirrors AddChangeSouce for the certification button: each source is stored at most
            // once, and the button is enabled while the list is non-empty.
            if (!QiYongChangeSourceList.Exists(e => e == changesource))
            {
                QiYongChangeSourceList.Add(changesource);
            }
            if (QiYongChangeSourceList.Count != 0)
            {
                SetQiYongButtonEnabled();
            }
            else
            {
                SetQiYongButtonEnabled(false);
            }
        }


        /// <summary>
        ///   删除认证按钮可用变更源
        /// </summary>
        private void DeleteQiYongChangeSource(ChangeSource changesource)
        {
            // Because each source is stored at most once, one Remove call clears it; the button is
            // disabled once the last source is gone.
            if (QiYongChangeSourceList.Exists(e => e == changesource))
            {
                QiYongChangeSourceList.Remove(changesource);
            }
            if (QiYongChangeSourceList.Count != 0)
            {
                SetQiYongButtonEnabled();
            }
            else
            {
                SetQiYongButtonEnabled(false);
            }
        }

        /// <summary>
        /// 清空
        /// </summary>
        private void ClearQiYongChangeSource()
        {
            // The list is empty after Clear, so this always disables StartRenZhengBtn.
            QiYongChangeSourceList.Clear();
            if (QiYongChangeSourceList.Count != 0)
            {
                SetQiYongButtonEnabled();
            }
            else
            {
                SetQiYongButtonEnabled(false);
            }
        }

        /// <summary>
        ///   认证按钮可用设置
        /// </summary>
        /// <param name = "enabled"></param>
        private void SetQiYongButtonEnabled(bool enabled = true)
        {
            try
            {
                Logger.Debugs("SetButtonEnabled Begin...");

                // Unlike SetButtonEnabled, only Enabled is changed here, with no colour or image
                // update.
                StartRenZhengBtn.Enabled = enabled;

                Logger.Debugs("SetButtonEnabled End...");

            }
            catch (Exception ex)
            {
                Logger.Debugs("SetButtonEnabled Ex...");
                Logger.Debugs(ex);

            }
        }

    }
}
