/*
 * Drives the configuration window's tab switching and the handlers behind its controls.
 * SetTabVisible picks one of five panels and calls all five Set...Visible methods, each of which
 * shows or hides its group boxes, restyles its tab button and moves the TabHideButton label under
 * the chosen tab, with every position scaled through CommonConfigure.GetToDPIX/GetToDPIY and the
 * form's DPI rates. Most setting handlers compare a control's value with the matching field of
 * ThisAddIn.CurrentUserModel or ThisAddIn.CurrentAdvancedSettingsModel, then call
 * DeleteChangeSource when they match or AddChangeSouce when they differ. The update link sends an
 * asynchronous version request; its completion handler unsubscribes itself and, for a differing
 * version, passes the result to a worker thread that marshals back onto the tip form's thread.
 */
using MelbeNex_2007;
using MelbeNex_2007.Properties;
using MelbeNex_2007.Forms;
using MelbeNex_2010.JsonModel;
using Microsoft.Office.Tools.Ribbon;
using Newtonsoft.Json;
using ServerHelper.Def;
using ServerHelper.Enum;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GarleTix;

namespace MelbeNex
{
    public partial class EvritraConfigureForm : BaseForm
    {
        /// <summary>
        /// Each case calls all five setters with exactly one of them true. The login-before and
        /// login-after setters both restyle TabZhanghaoButton, so in those two cases the true call
        /// comes after the false one. If the order were reversed, the false call would clear the
        /// highlight that the true call had just set.
        /// </summary>
        private void SetTabVisible(TabEnum tabenum)
        {
            bool isSetServer = false;
            // This check runs before the switch, so leaving the server panel by any tab button
            // first drops the pending server entries.
            if (StartRenZhengBtn.Enabled == true)
            {
                isSetServer = true;
                //如果StartRenZhengBtn的Enabled为True，在直接转到其他界面的时候就直接取消服务器的设置
                DeleteQiYongChangeSource(ChangeSource.StartRenZhengBtn);
                // The address, certification checkbox and certification address entries are
                // removed together with the button's own entry, so none of the four survives the
                // tab change.
                DeleteQiYongChangeSource(ChangeSource.EvritraServerAddressTB);
                DeleteQiYongChangeSource(ChangeSource.UseCertificationCB);
                DeleteQiYongChangeSource(ChangeSource.CertificationAddressTB);
                // This is called with a null sender and null args, after the four removals, so it
                // runs against the list with those entries already gone.
                OKButton_Click_DaiLi_Fuwuqi(null, null);
            }

            // Once the server part has been reset, a request for the logged-in account panel is
            // turned into the logged-out one. For example, if StartRenZhengBtn is enabled and the
            // user clicks the account tab while ThisAddIn.IsLogin is true, LoginAfterTab arrives
            // here and LoginBeforeTab is shown instead.
            if (isSetServer && tabenum == TabEnum.LoginAfterTab)
            {
                tabenum = TabEnum.LoginBeforeTab;
            }

            // There is no default branch, so a value outside these five leaves every panel as it
            // is, apart from the server reset above.
            switch (tabenum)
            {
                case TabEnum.DaiLiTab:
                    {
                        SetLoginBeforeVisible(false);
                        SetLoginAfterVisible(false);
                        SetDaiLiVisible(true);
                        SetFuWuQiGBVisible(false);
                        SetAttachmentVisible(false);
                        break;
                    }
                case TabEnum.FuWuQiTab:
                    {
                        SetLoginBeforeVisible(false);
                        SetLoginAfterVisible(false);
                        SetDaiLiVisible(false);
                        SetFuWuQiGBVisible(true);
                        SetAttachmentVisible(false);
                        break;
                    }
                case TabEnum.LoginBeforeTab:
                    {
                        SetLoginAfterVisible(false);
                        SetLoginBeforeVisible(true);
                        SetDaiLiVisible(false);
                        SetFuWuQiGBVisible(false);
                        SetAttachmentVisible(false);
                        break;
                    }
                case TabEnum.AttachmentTab:
                    {
                        SetLoginBeforeVisible(false);
                        SetLoginAfterVisible(false);
                        SetDaiLiVisible(false);
                        SetFuWuQiGBVisible(false);
                        SetAttachmentVisible(true);
                        break;
                    }
                case TabEnum.LoginAfterTab:
                    {
                        SetLoginBeforeVisible(false);
                        SetLoginAfterVisible(true);
                        SetDaiLiVisible(false);
                        SetFuWuQiGBVisible(false);
                        SetAttachmentVisible(false);
                        break;
                    }
            }
        }

        /// <summary>
        /// Hidden groups are both made invisible and moved to far-off coordinates, so a group never
        /// overlaps the panel that is shown in its place. In the visible state the layout is
        /// rebuilt from fixed coordinates each time.
        /// </summary>
        private void SetLoginBeforeVisible(bool visible)
        {
            this.label4.Visible = visible;
            this.logingroup.Visible = visible;
            if (visible)
            {
                // This RGB value is the highlight colour used for the selected tab in all five
                // setters. The TabBtn_Select image and the "Select" tag go with it.
                this.TabZhanghaoButton.ForeColor = Color.FromArgb(58, 167, 207);
                this.TabZhanghaoButton.BackgroundImage = Resources.TabBtn_Select;
                this.TabZhanghaoButton.Tag = "Select";
                // The label is moved to x 104, under the account tab. Each setter places it at its
                // own tab's x when that setter is called with true.
                this.TabHideButton.Location = new Point(CommonConfigure.GetToDPIX(104, DPIXRate), CommonConfigure.GetToDPIY(32, DPIYRate));
                this.TabHideButton.Text = "帐号设置";

                this.label4.Location = new Point(CommonConfigure.GetToDPIX(153, DPIXRate), CommonConfigure.GetToDPIY(77, DPIYRate));
                this.logingroup.Location = new Point(CommonConfigure.GetToDPIX(28, DPIXRate), CommonConfigure.GetToDPIY(106, DPIYRate));
            }
            else
            {
                this.TabZhanghaoButton.ForeColor = Color.White;
                this.TabZhanghaoButton.BackgroundImage = null;
                this.TabZhanghaoButton.Tag = "";

                // The hidden positions, x 1225 and 1100 before scaling, put these controls outside
                // the visible area instead of relying only on Visible.
                this.label4.Location = new Point(CommonConfigure.GetToDPIX(1225, DPIXRate), CommonConfigure.GetToDPIY(77, DPIYRate));
                this.logingroup.Location = new Point(CommonConfigure.GetToDPIX(1100, DPIXRate), CommonConfigure.GetToDPIY(106, DPIYRate));
            }
            // This processes pending window messages so the change is drawn right away. Because
            // SetTabVisible calls five setters, one tab switch pumps messages five times, and
            // other queued events can run in between.
            Application.DoEvents();
        }

        /// <summary>
        /// This shares TabZhanghaoButton and TabHideButton with SetLoginBeforeVisible and differs
        /// only in which groups it places.
        /// </summary>
        private void SetLoginAfterVisible(bool visible)
        {
            this.AccountGroup.Visible = visible;
            this.UserGroup.Visible = visible;
            if (visible)
            {
                this.TabZhanghaoButton.ForeColor = Color.FromArgb(58, 167, 207);
                this.TabZhanghaoButton.BackgroundImage = Resources.TabBtn_Select;
                this.TabZhanghaoButton.Tag = "Select";
                this.TabHideButton.Text = "帐号设置";
                this.TabHideButton.Location = new Point(CommonConfigure.GetToDPIX(104, DPIXRate), CommonConfigure.GetToDPIY(32, DPIYRate));

                // UserGroup sits 114 units below AccountGroup (188 minus 74).
                this.AccountGroup.Location = new Point(CommonConfigure.GetToDPIX(26, DPIXRate), CommonConfigure.GetToDPIY(74, DPIYRate));
                this.UserGroup.Location = new Point(CommonConfigure.GetToDPIX(26, DPIXRate), CommonConfigure.GetToDPIY(188, DPIYRate));
            }
            else
            {
                this.TabZhanghaoButton.ForeColor = Color.White;
                this.TabZhanghaoButton.BackgroundImage = null;
                this.TabZhanghaoButton.Tag = "";
                // The hidden positions keep the same 114 gap (553 minus 439), so the two groups
                // move as a block.
                this.AccountGroup.Location = new Point(CommonConfigure.GetToDPIX(562, DPIXRate), CommonConfigure.GetToDPIY(439, DPIYRate));
                this.UserGroup.Location = new Point(CommonConfigure.GetToDPIX(562, DPIXRate), CommonConfigure.GetToDPIY(553, DPIYRate));
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Unlike the other setters, this one never changes DaiLiGB's location and only toggles its
        /// visibility.
        /// </summary>
        private void SetDaiLiVisible(bool visible)
        {
            this.DaiLiGB.Visible = visible;
            if (visible)
            {
                this.TabDaiLiButton.ForeColor = Color.FromArgb(58, 167, 207);
                this.TabDaiLiButton.BackgroundImage = Resources.TabBtn_Select;
                this.TabDaiLiButton.Tag = "Select";
                this.TabHideButton.Text = "代理设置";
                // The label is placed at x 192, under the proxy tab.
                this.TabHideButton.Location = new Point(CommonConfigure.GetToDPIX(192, DPIXRate), CommonConfigure.GetToDPIY(32, DPIYRate));
            }
            else
            {
                this.TabDaiLiButton.ForeColor = Color.White;
                this.TabDaiLiButton.BackgroundImage = null;
                this.TabDaiLiButton.Tag = "";
            }
            Application.DoEvents();
        }

        /// <summary>
        /// The server group stays on the same row (y 76) in both states. Only x changes, 26 when
        /// shown and 562 when hidden.
        /// </summary>
        private void SetFuWuQiGBVisible(bool visible)
        {
            this.FuWuQiGB.Visible = visible;
            if (visible)
            {
                this.TabFuWuQiButton.ForeColor = Color.FromArgb(58, 167, 207);
                this.TabFuWuQiButton.BackgroundImage = Resources.TabBtn_Select;
                this.TabFuWuQiButton.Tag = "Select";
                // The label is placed at x 282, under the server tab.
                this.TabHideButton.Location = new Point(CommonConfigure.GetToDPIX(282, DPIXRate), CommonConfigure.GetToDPIY(32, DPIYRate));
                this.TabHideButton.Text = "服务器设置";
                this.FuWuQiGB.Location = new Point(CommonConfigure.GetToDPIX(26, DPIXRate), CommonConfigure.GetToDPIY(76, DPIYRate));
            }
            else
            {
                this.TabFuWuQiButton.ForeColor = Color.White;
                this.TabFuWuQiButton.BackgroundImage = null;
                this.TabFuWuQiButton.Tag = "";
                this.FuWuQiGB.Location = new Point(CommonConfigure.GetToDPIX(562, DPIXRate), CommonConfigure.GetToDPIY(76, DPIYRate));
            }
            Application.DoEvents();
        }

        /// <summary>
        /// The attachment group keeps x 27 in both states and is hidden by moving it down to y 439.
        /// </summary>
        private void SetAttachmentVisible(bool visible)
        {
            this.AttachmentSetGB.Visible = visible;
            if (visible)
            {
                this.TabAttachmentButton.ForeColor = Color.FromArgb(58, 167, 207);
                this.TabAttachmentButton.BackgroundImage = Resources.TabBtn_Select;
                this.TabAttachmentButton.Tag = "Select";
                this.TabHideButton.Text = "附件设置";
                // At x 10 the label sits under the leftmost tab.
                this.TabHideButton.Location = new Point(CommonConfigure.GetToDPIX(10, DPIXRate), CommonConfigure.GetToDPIY(32, DPIYRate));
                this.AttachmentSetGB.Location = new Point(CommonConfigure.GetToDPIX(27, DPIXRate), CommonConfigure.GetToDPIY(74, DPIYRate));
            }
            else
            {
                this.TabAttachmentButton.ForeColor = Color.White;
                this.TabAttachmentButton.BackgroundImage = null;
                this.TabAttachmentButton.Tag = "";
                this.AttachmentSetGB.Location = new Point(CommonConfigure.GetToDPIX(27, DPIXRate), CommonConfigure.GetToDPIY(439, DPIYRate));
            }
            Application.DoEvents();
        }

        /// <summary>
        /// This clears the hint text when the box is clicked, and it is paired with FileTB_Leave,
        /// which puts the hint back. The check is an exact match, so typed text that happens to
        /// equal the hint is cleared too.
        /// </summary>
        private void FileTB_Click(object sender, EventArgs e)
        {
            try
            {
                Logger.Debugs("FileTB_Click Begin...");
                if (FileTB.Text == "用逗号分开(例如:.doc,.xls)")
                {
                    FileTB.Text = "";
                }
                Logger.Debugs("FileTB_Click End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("FileTB_Click Ex...");
                Logger.Debugs(ex);
            }
        }

        /// <summary>
        /// This closes without applying anything. Any exception is only logged, and the form then
        /// stays open.
        /// </summary>
        private void CancleButton_Click(object sender, EventArgs e)
        {
            try
            {
                Logger.Debugs("CancleButton_Click Begin...");
                this.Close();
                Logger.Debugs("CancleButton_Click End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("CancleButton_Click Ex...");
                Logger.Debugs(ex);
            }
        }

        /// <summary>
        /// Pending changes are applied only while SetButton is enabled: first SetBotton_Click, then
        /// the proxy and server step. If either call throws, the catch skips Close and the form
        /// stays open.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            try
            {
                Logger.Debugs("OKButton_Click Begin...");
                if (SetButton.Enabled)
                {
                    SetBotton_Click(null, null);
                    OKButton_Click_DaiLi_Fuwuqi(null, null);
                }
                this.Close();
                Logger.Debugs("OKButton_Click End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("OKButton_Click Ex...");
                Logger.Debugs(ex);
            }

        }

        /// <summary>
        /// This restores the hint only when the text is exactly empty, so a box that holds only
        /// spaces keeps its spaces.
        /// </summary>
        private void FileTB_Leave(object sender, EventArgs e)
        {
            try
            {
                Logger.Debugs("FileTB_Leave Begin...");
                if (FileTB.Text == "")
                {
                    FileTB.Text = "用逗号分开(例如:.doc,.xls)";
                }
                Logger.Debugs("FileTB_Leave End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("FileTB_Leave Ex...");
                Logger.Debugs(ex);
            }

        }

        /// <summary>
        /// When CurrentUserModel is null the first test fails, so the click is always recorded as a
        /// change.
        /// </summary>
        private void SendCB_Click(object sender, EventArgs e)
        {
            try
            {
                Logger.Debugs("checkBox2_Click Begin...");
                if (ThisAddIn.CurrentUserModel != null && SendCB.Checked == ThisAddIn.CurrentUserModel.SendMailTip)
                {
                    DeleteChangeSource(ChangeSource.SendCB);
                }
                else
                {
                    AddChangeSouce(ChangeSource.SendCB);
                }

                Logger.Debugs("checkBox2_Click End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("checkBox2_Click Ex...");
                Logger.Debugs(ex);
            }
        }

        /// <summary>
        /// This enables or disables the five attachment controls together. Their labels turn black
        /// when enabled and grey (128,128,128) when disabled, so the label colour always follows
        /// the controls' state.
        /// </summary>
        private void OpenCloseButton_Click(bool enabled)
        {
            try
            {
                Logger.Debugs("OpenCloseButton_Click Begin...");
                MinCbox.Enabled = enabled;
                ValidTimeCBox.Enabled = enabled;
                SendCB.Enabled = enabled;
                FileTB.Enabled = enabled;
                AutoTransferCB.Enabled = enabled;
                if (enabled)
                {
                    this.MinLB1.ForeColor = Color.Black;
                    this.ValidTimeLB.ForeColor = Color.Black;
                    this.SendLB.ForeColor = Color.Black;
                    this.FileLB.ForeColor = Color.Black;
                    this.AutoAutoTransferLB.ForeColor = Color.Black;
                }
                else
                {
                    this.MinLB1.ForeColor = Color.FromArgb(128, 128, 128);
                    this.ValidTimeLB.ForeColor = Color.FromArgb(128, 128, 128);
                    this.SendLB.ForeColor = Color.FromArgb(128, 128, 128);
                    this.FileLB.ForeColor = Color.FromArgb(128, 128, 128);
                    this.AutoAutoTransferLB.ForeColor = Color.FromArgb(128, 128, 128);
                }
                Logger.Debugs("OpenCloseButton_Click End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("OpenCloseButton_Click Ex...");
                Logger.Debugs(ex);
            }
        }

        /// <summary>
        /// The pressed state turns the link label and its underline red, and passwordLB_MouseUp
        /// resets both.
        /// </summary>
        private void passwordLB_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                Logger.Debugs("passwordLB_MouseDown Begin...");
                passwordLB.ForeColor = Color.Red;
                Line.BackColor = Color.Red;
                Logger.Debugs("passwordLB_MouseDown End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("passwordLB_MouseDown Ex...");
                Logger.Debugs(ex);
            }
        }

        private void passwordLB_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                Logger.Debugs("passwordLB_MouseUp Begin...");
                // This is the resting link colour, the same one the advanced settings link uses on
                // mouse up.
                passwordLB.ForeColor = Color.FromArgb(75, 172, 198);
                Line.BackColor = Color.FromArgb(75, 172, 198);
                Logger.Debugs("passwordLB_MouseUp End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("passwordLB_MouseUp Ex...");
                Logger.Debugs(ex);
            }
        }

        /// <summary>
        /// The change entry is updated first. The dependent attachment controls are then switched
        /// to match the checkbox, even when CurrentUserModel is null.
        /// </summary>
        private void ToggleCheckBox_Click(object sender, EventArgs e)
        {
            try
            {
                Logger.Debugs("ToggleCheckBox_Click Begin...");
                if (ThisAddIn.CurrentUserModel != null && ToggleCheckBox.Checked == ThisAddIn.CurrentUserModel.AttachmentType)
                {
                    DeleteChangeSource(ChangeSource.ToggleCheckBox);
                }
                else
                {
                    AddChangeSouce(ChangeSource.ToggleCheckBox);
                }
                OpenCloseButton_Click(ToggleCheckBox.Checked);
                Logger.Debugs("ToggleCheckBox_Click End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("ToggleCheckBox_Click Ex...");
                Logger.Debugs(ex);
            }
        }

        /// <summary>
        /// This shows the advanced settings dialog modally, and the code below runs only after it
        /// closes with OK.
        /// </summary>
        private void AdvancedSettingLB_Click(object sender, EventArgs e)
        {
            try
            {
                Logger.Debugs("AdvancedSettingLB_Click Begin...");
                EvritraAdvancedSettings advanced = new EvritraAdvancedSettings();
                DialogResult result = advanced.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // Each reinitialization has its own try, so a failure while setting up the
                    // proxy still lets the host address be set up. The proxy is always done before
                    // the host address.
                    try
                    {
                        Logger.Debugs("ThisAddIn.InitLDServerAPIProxy(); Begin...");
                        ThisAddIn.InitLDServerAPIProxy();
                        Logger.Debugs("ThisAddIn.InitLDServerAPIProxy(); End...");
                    }
                    catch (Exception ex)
                    {
                        Logger.Debugs("ThisAddIn.InitLDServerAPIProxy(); Ex...");
                        Logger.Debugs(ex);
                    }
                    try
                    {
                        Logger.Debugs("ThisAddIn.InitLDServerAPIHostAddress(); Begin...");
                        ThisAddIn.InitLDServerAPIHostAddress();
                        Logger.Debugs("ThisAddIn.InitLDServerAPIHostAddress(); End...");
                    }
                    catch (Exception ex)
                    {
                        Logger.Debugs("ThisAddIn.InitLDServerAPIHostAddress(); Ex...");
                        Logger.Debugs(ex);
                    }

                    // When the dialog asks for a fresh login, the add-in is marked logged out and
                    // the form is rebuilt from CurrentUserModel.
                    if (EvritraAdvancedSettings.IsReLogin)
                    {
                        ThisAddIn.IsLogin = false;
                        InitConfigureForm(ThisAddIn.CurrentUserModel);
                    }
                }
                Logger.Debugs("AdvancedSettingLB_Click End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("AdvancedSettingLB_Click Ex...");
                Logger.Debugs(ex);
            }
        }

        /// <summary>
        /// This is the pressed style for the advanced settings link, and AdvancedSettingsLB_MouseUp
        /// undoes it.
        /// </summary>
        private void AdvancedSettingLB_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                Logger.Debugs("AdvancedSettingLB_MouseDown Begin...");
                AdvancedSettingsLB.ForeColor = Color.Red;
                AdvancedSettingLine.BackColor = Color.Red;
                Logger.Debugs("AdvancedSettingLB_MouseDown End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("AdvancedSettingLB_MouseDown Ex...");
                Logger.Debugs(ex);
            }
        }

        private void AdvancedSettingsLB_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                Logger.Debugs("AdvancedSettingsLB_MouseUp Begin...");
                AdvancedSettingsLB.ForeColor = Color.FromArgb(75, 172, 198);
                AdvancedSettingLine.BackColor = Color.FromArgb(75, 172, 198);
                Logger.Debugs("AdvancedSettingsLB_MouseUp End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("AdvancedSettingsLB_MouseUp Ex...");
                Logger.Debugs(ex);
            }
        }

        private void AutoTransferCB_Click(object sender, EventArgs e)
        {
            try
            {
                Logger.Debugs("AutoTransferCB_Click Begin...");
                // With no CurrentUserModel, every click is recorded as a change.
                if (ThisAddIn.CurrentUserModel != null && AutoTransferCB.Checked == ThisAddIn.CurrentUserModel.AutoTransfer)
                {
                    DeleteChangeSource(ChangeSource.AutoTransferCB);
                }
                else
                {
                    AddChangeSouce(ChangeSource.AutoTransferCB);
                }

                Logger.Debugs("AutoTransferCB_Click End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("AutoTransferCB_Click Ex...");
                Logger.Debugs(ex);
            }
        }

        /// <summary>
        /// This opens the explorer in single-select folder mode. The static FileType is set before
        /// ShowDialog, so the dialog reads "dir".
        /// </summary>
        private void SelectFileButton_Click(object sender, EventArgs e)
        {
            try
            {
                Logger.Debugs("SelectFileButton_Click Begin...");
                EvritraExplorerForm explorer = new EvritraExplorerForm();
                explorer.IsMultSelected = false;
                EvritraExplorerForm.FileType = "dir";
                DialogResult dr = explorer.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    // The chosen path is read from the static FileName and kept only in
                    // tempShareFolder. A cancelled dialog leaves the previous value in place.
                    tempShareFolder = EvritraExplorerForm.FileName;
                }
                Logger.Debugs("SelectFileButton_Click End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("SelectFileButton_Click Ex...");
                Logger.Debugs(ex);
            }
        }

        /// <summary>
        /// This turns the selected text into a minimum size in MB, and the maximum is always -1.
        /// </summary>
        private void MinCbox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                Logger.Debugs("MinCbox_SelectionChangeCommitted Begin...");
                double min = 0;
                double max = -1;
                // The no-limit entry maps to 0, and "512 KB" maps to 0.5.
                if (MinCbox.SelectedItem.ToString() == "不限制")
                {
                    min = 0;
                    max = -1;
                }
                else if (MinCbox.SelectedItem.ToString() == "512 KB")
                {
                    min = 0.5;
                    max = -1;
                }
                else
                {
                    min = Convert.ToDouble(MinCbox.SelectedItem.ToString().Replace(" MB", ""));
                    max = -1;
                }

                // Both min and max must match the model. Since max is always -1 here, a stored
                // MaxAttchmentSize other than -1 makes every selection count as a change.
                if (ThisAddIn.CurrentUserModel != null && min == ThisAddIn.CurrentUserModel.MinAttchmentSize && max == ThisAddIn.CurrentUserModel.MaxAttchmentSize)
                {
                    DeleteChangeSource(ChangeSource.MinCbox);
                }
                else
                {
                    AddChangeSouce(ChangeSource.MinCbox);
                }

                Logger.Debugs("MinCbox_SelectionChangeCommitted End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("MinCbox_SelectionChangeCommitted Ex...");
                Logger.Debugs(ex);
            }
        }

        private void ValidTimeCBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                Logger.Debugs("ValidTimeCBox_SelectionChangeCommitted Begin...");
                // The stored ValidTimeInt is compared directly with the list position, so the
                // order of the items has to follow the stored values.
                if (ThisAddIn.CurrentUserModel != null && ValidTimeCBox.SelectedIndex == ThisAddIn.CurrentUserModel.ValidTimeInt)
                {
                    DeleteChangeSource(ChangeSource.ValidTimeCBox);
                }
                else
                {
                    AddChangeSouce(ChangeSource.ValidTimeCBox);
                }
                Logger.Debugs("ValidTimeCBox_SelectionChangeCommitted End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("ValidTimeCBox_SelectionChangeCommitted Ex...");
                Logger.Debugs(ex);
            }
        }

        /// <summary>
        /// Unlike the other selections, this one is saved at once and is not added as a change
        /// entry. Index 0 turns UseCompanyUser off, and any other index turns it on.
        /// </summary>
        private void LoginMethodCB_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                Logger.Debugs("LoginMethodCB_SelectionChangeCommitted Begin...");
                if (LoginMethodCB.SelectedIndex == 0)
                {
                    ThisAddIn.CurrentAdvancedSettingsModel.UseCompanyUser = false;
                }
                else
                {
                    ThisAddIn.CurrentAdvancedSettingsModel.UseCompanyUser = true;
                }
                // The setting is written before certification is re-initialized, so that step runs
                // against the saved model.
                SqlHelper.UpdataAdvancedSetting(ThisAddIn.CurrentAdvancedSettingsModel);
                ThisAddIn.InitLDServerAPICertification();
                Logger.Debugs("LoginMethodCB_SelectionChangeCommitted End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("LoginMethodCB_SelectionChangeCommitted Ex...");
                Logger.Debugs(ex);
            }
        }

        /// <summary>
        /// This goes through Control.Invoke, so it can be called from a thread other than the UI
        /// thread. Invoke blocks until each delegate has run, label first and then the line.
        /// </summary>
        private void SetAdvancedSettingEnabled(bool enabled)
        {
            EvritraConfigureForm.SetEnabledDelegate SetEnabled = new EvritraConfigureForm.SetEnabledDelegate(this.SetEnabled);
           
            AdvancedSettingsLB.Invoke(SetEnabled, new object[] { AdvancedSettingsLB, enabled });

                EvritraConfigureForm.SetEnabledDelegate SetLineColor = new EvritraConfigureForm.SetEnabledDelegate(this.SetLineColor);
           
                AdvancedSettingLine.Invoke(SetLineColor, new object[] { AdvancedSettingLine, enabled });
        }

        /// <summary>
        /// The tip form is shown and then hidden at once, so it exists with a window handle before
        /// SetFormThread later calls Invoke on it. Unlike the other handlers, this one has no
        /// try/catch.
        /// </summary>
        private void UpdateLB_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ThisAddIn.updataTipForm = new UpdataTipForm();
            ThisAddIn.updataTipForm.Show();  
            ThisAddIn.Visible = false;
            ThisAddIn.updataTipForm.Visible=false;
            // The handler is subscribed before the request is sent, and PageCode.UpdataVersion is
            // passed as the user state that the handler checks.
            ServerApi.BeginGetVersionCompleteEvent += ServerApi_BeginGetVersionCompleteEvent;
            ServerApi.SendGetVersion(CommonConfigure.UpdateDownURL, PageCode.UpdataVersion);
        }
        void ServerApi_BeginGetVersionCompleteEvent(object sender, AsyncEventWithDataArgs<ErrorCode> e)
        {
            try
            {
                Logger.Debugs("ServerApi_BeginGetVersionCompleteEvent Begin...");
                // When another subscriber has already handled the event, this returns while still
                // subscribed, so it will also look at the next completion.
                if (e.Handle)
                {
                    Logger.Debugs("ServerApi_BeginGetAccountInfoCompleteEvent End : SendGetAccountInfo已经处理过");
                    return;
                }
                // Only a reply tagged with UpdataVersion is claimed. It is marked handled so other
                // subscribers skip it, and this handler unsubscribes so each click's subscription
                // is removed once.
                if ((PageCode)e.UserState == PageCode.UpdataVersion)
                {
                    e.Handle = true;
                    ServerApi.BeginGetVersionCompleteEvent -= ServerApi_BeginGetVersionCompleteEvent;
                }
                else
                {
                    return;
                }

                if (e.Data == ErrorCode.Success)
                {
                    // 当获取到版本信息时进行一系列操作
                    System.Web.Script.Serialization.JavaScriptSerializer js = new System.Web.Script.Serialization.JavaScriptSerializer();
                    // AppData must be a JSON string. Anything else becomes null through the as
                    // cast, and the failure ends in the catch below.
                    VersionJson version = js.Deserialize<VersionJson>(e.AppData as string);
                    // Both versions are trimmed and compared as exact strings, so "1.2 " equals
                    // "1.2". Any other difference, older or newer, is treated as an update.
                    if (version.VersionNum.Trim() == ThisAddIn.EvritraVersion.Trim())
                    {
                        MessageBox.Show("已经是最新版本");
                    }
                    else
                    {
                        ThisAddIn.Visible = true;
                        // The version is handed to a new thread, which marshals it back onto the
                        // tip form's thread in SetFormThread.
                        Thread thread = new Thread(SetFormThread);
                        thread.Start(version);
                     }
                }
                else
                {
                    // Every result other than Success shows the same connection message.
                    MessageBox.Show("连接服务器失败,请稍候重试!");
                }
                Logger.Debugs("ServerApi_BeginGetVersionCompleteEvent End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("ServerApi_BeginGetVersionCompleteEvent Ex...");
                Logger.Debugs(ex);
            }
        }
      

        /// <summary>
        /// This runs on the worker thread and blocks in Invoke until SetForm has finished on the
        /// tip form's thread.
        /// </summary>
        private void SetFormThread(object obj)
        {
            SetFormDelegate d=new SetFormDelegate(SetForm);
            ThisAddIn.updataTipForm.Invoke(d, obj);
        }
        /// <summary>
        /// If obj is not a VersionJson, the as cast gives null, and null is then passed to
        /// InitUpdataTipFormAndShow.
        /// </summary>
        private void SetForm(object obj)
        {
            try
            {
                Logger.Debugs("SetForm Begin...");
                VersionJson version = obj as VersionJson;
                ThisAddIn.updataTipForm.Visible = true;
                ThisAddIn.updataTipForm.InitUpdataTipFormAndShow(version);
                Logger.Debugs("SetForm End...");
            }
            catch (Exception ex)
            {
                Logger.Debugs("SetForm Ex...");
                Logger.Debugs(ex);
            }
        }

        /// <summary>
        /// The attachment, proxy and server tabs map straight to their panels. Only the account tab
        /// has to choose between two panels.
        /// </summary>
        private void TabAttachmentButton_Click(object sender, EventArgs e)
        {
            SetTabVisible(TabEnum.AttachmentTab);
        }

        /// <summary>
        /// The account tab chooses the logged-in or logged-out panel from ThisAddIn.IsLogin.
        /// SetTabVisible may still switch it to the logged-out panel.
        /// </summary>
        private void TabZhanghaoButton_Click(object sender, EventArgs e)
        {
            if (ThisAddIn.IsLogin == true)
            {
                SetTabVisible(TabEnum.LoginAfterTab);
            }
            else
            {
                SetTabVisible(TabEnum.LoginBeforeTab);
            }
        }

        private void TabDaiLiButton_Click(object sender, EventArgs e)
        {
            SetTabVisible(TabEnum.DaiLiTab);
        }

        private void TabFuWuQiButton_Click(object sender, EventArgs e)
        {
            SetTabVisible(TabEnum.FuWuQiTab);
        }

        /// <summary>
        /// This closes directly and skips the apply step that OKButton_Click runs.
        /// </summary>
        private void FormCloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// This reacts only to presses on the form's own surface, because child controls receive
        /// their own MouseDown.
        /// </summary>
        private void EvritraConfigureForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)  //判断是否为左键拖动
            {
                ReleaseCapture();    //释放鼠标  
                SendMessage(this.Handle, 0x112, 0xF009, 0);  //拖动
            }
        }

        /// <summary>
        /// This runs on every keystroke. The trimmed text is compared with the stored value, so
        /// surrounding spaces never count as a change, and a null settings model always records
        /// one.
        /// </summary>
        private void ProxyAddressTB_TextChanged(object sender, EventArgs e)
        {
            string proxyAddress = ProxyAddressTB.Text.Trim();
            if (ThisAddIn.CurrentAdvancedSettingsModel != null && proxyAddress == ThisAddIn.CurrentAdvancedSettingsModel.ProxyAddress)
            {
                DeleteChangeSource(ChangeSource.ProxyAddressTB);
            }
            else
            {
                AddChangeSouce(ChangeSource.ProxyAddressTB);
            }
        }

        private void ProxyPortTB_TextChanged(object sender, EventArgs e)
        {
            // The port is compared as text, so "080" and "80" count as different.
            string proxyPort = ProxyPortTB.Text.Trim();
            if (ThisAddIn.CurrentAdvancedSettingsModel != null && proxyPort == ThisAddIn.CurrentAdvancedSettingsModel.ProxyPort)
            {
                DeleteChangeSource(ChangeSource.ProxyPortTB);
            }
            else
            {
                AddChangeSouce(ChangeSource.ProxyPortTB);
            }
        }

        private void ProxyUserTB_TextChanged(object sender, EventArgs e)
        {
            // This follows the same rule as the proxy address: trimmed text against the stored
            // user name.
            string proxyUser = ProxyUserTB.Text.Trim();
            if (ThisAddIn.CurrentAdvancedSettingsModel != null && proxyUser == ThisAddIn.CurrentAdvancedSettingsModel.ProxyUser)
            {
                DeleteChangeSource(ChangeSource.ProxyUserTB);
            }
            else
            {
                AddChangeSouce(ChangeSource.ProxyUserTB);
            }
        }

        private void ProxyPasswordTB_TextChanged(object sender, EventArgs e)
        {
            // The password is trimmed before the comparison, so leading or trailing spaces alone
            // never mark it as changed.
            string proxyPassword = ProxyPasswordTB.Text.Trim();
            if (ThisAddIn.CurrentAdvancedSettingsModel != null && proxyPassword == ThisAddIn.CurrentAdvancedSettingsModel.ProxyPassword)
            {
                DeleteChangeSource(ChangeSource.ProxyPasswordTB);
            }
            else
            {
                AddChangeSouce(ChangeSource.ProxyPasswordTB);
            }
        }

    }
}
