using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using CommonHelper;
using MelbeNex_2007.Forms;
using MelbeNex_2007.Properties;
using MelbeNex_2010.NetControls.Contols;
using ServerHelper;
using Microsoft.Win32;
using Label = System.Windows.Forms.Label;
using Thread = System.Threading.Thread;
using RalreRio;
using Action = System.Action;
namespace MelbeNex
{
    public partial class EvritraConfigureForm
    {
        /// <summary>
        /// Many buttons share the OKButton_* mouse and enabled handlers, and all tab buttons share
        /// TabAttachmentButton_*, so editing one handler changes them all.
        /// </summary>
        private void InitializeComponent()
        {
            RalreRio.ProgressBarColorTable progressBarColorTable1 = new RalreRio.ProgressBarColorTable();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EvritraConfigureForm));
            this.ValidTimeLB = new System.Windows.Forms.Label();
            this.FileLB = new System.Windows.Forms.Label();
            this.SendLB = new System.Windows.Forms.Label();
            this.AutoAutoTransferLB = new System.Windows.Forms.Label();
            this.MinLB1 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.UserGroup = new System.Windows.Forms.GroupBox();
            this.useprogressBar = new MelbeNex_2010.NetControls.Contols.ProgressBarEx();
            this.sizelb = new System.Windows.Forms.Label();
            this.AccountGroup = new System.Windows.Forms.GroupBox();
            this.logoutBT = new MelbeNex_2010.NetControls.Contols.ButtonEx();
            this.companylb = new System.Windows.Forms.Label();
            this.userlb = new System.Windows.Forms.Label();
            this.logingroup = new System.Windows.Forms.GroupBox();
            this.LoginPic = new System.Windows.Forms.PictureBox();
            this.PassWordTextBox = new MelbeNex_2010.NetControls.Contols.TextBoxEx();
            this.UserTextBox = new MelbeNex_2010.NetControls.Contols.TextBoxEx();
            this.LoginMethodCB = new MelbeNex_2010.NetControls.Contols.ComboBoxEx();
            this.UserCB = new System.Windows.Forms.ComboBox();
            this.Line = new System.Windows.Forms.Panel();
            this.passwordLB = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.LoginMethodLB = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.AccountButton = new MelbeNex_2010.NetControls.Contols.ButtonEx();
            this.signupLB = new System.Windows.Forms.LinkLabel();
            this.SetButton = new MelbeNex_2010.NetControls.Contols.ButtonEx();
            this.VersionLB = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.CancleButton = new MelbeNex_2010.NetControls.Contols.ButtonEx();
            this.OKButton = new MelbeNex_2010.NetControls.Contols.ButtonEx();
            this.AdvancedSettingsLB = new System.Windows.Forms.Label();
            this.AdvancedSettingLine = new System.Windows.Forms.Panel();
            this.DaiLiGB = new System.Windows.Forms.GroupBox();
            this.ProxyPasswordTB = new MelbeNex_2010.NetControls.Contols.TextBoxEx_125();
            this.ProxyUserTB = new MelbeNex_2010.NetControls.Contols.TextBoxEx_125();
            this.ProxyTypeCB = new MelbeNex_2010.NetControls.Contols.ComboBoxEx();
            this.ProxyAddressTB = new MelbeNex_2010.NetControls.Contols.TextBoxEx_125();
            this.ProxyPortTB = new MelbeNex_2010.NetControls.Contols.TextBoxEx_125();
            this.ManualProxyRB = new MelbeNex_2010.NetControls.Contols.RadioButtonEx();
            this.AutoProxyRB = new MelbeNex_2010.NetControls.Contols.RadioButtonEx();
            this.NoUseProxyRB = new MelbeNex_2010.NetControls.Contols.RadioButtonEx();
            this.ProxyCheckPasswordCB = new MelbeNex_2010.NetControls.Contols.CheckBoxEx();
            this.ProxyPasswordLB = new System.Windows.Forms.Label();
            this.ProxyUserLB = new System.Windows.Forms.Label();
            this.ProxyPortLB = new System.Windows.Forms.Label();
            this.ProxyAddressLB = new System.Windows.Forms.Label();
            this.ProxyTypeLB = new System.Windows.Forms.Label();
            this.FuWuQiGB = new System.Windows.Forms.GroupBox();
            this.StartRenZhengBtn = new MelbeNex_2010.NetControls.Contols.ButtonEx();
            this.CertificationAddressTB = new MelbeNex_2010.NetControls.Contols.TextBoxEx();
            this.EvritraServerAddressTB = new MelbeNex_2010.NetControls.Contols.TextBoxEx();
            this.UseCertificationCB = new MelbeNex_2010.NetControls.Contols.CheckBoxEx();
            this.RestoreDefaultButton = new MelbeNex_2010.NetControls.Contols.ButtonEx();
            this.CertificationAddressLB = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.AttachmentSetGB = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.MinLB2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.FileTB = new MelbeNex_2010.NetControls.Contols.TextBoxEx();
            this.ValidTimeCBox = new MelbeNex_2010.NetControls.Contols.ComboBoxEx();
            this.MinCbox = new MelbeNex_2010.NetControls.Contols.ComboBoxEx();
            this.SendCB = new MelbeNex_2010.NetControls.Contols.CheckBoxEx();
            this.AutoTransferCB = new MelbeNex_2010.NetControls.Contols.CheckBoxEx();
            this.ToggleCheckBox = new MelbeNex_2010.NetControls.Contols.CheckBoxEx();
            this.label4 = new System.Windows.Forms.Label();
            this.TabZhanghaoButton = new MelbeNex_2010.NetControls.Contols.ButtonEx();
            this.TabDaiLiButton = new MelbeNex_2010.NetControls.Contols.ButtonEx();
            this.TabFuWuQiButton = new MelbeNex_2010.NetControls.Contols.ButtonEx();
            this.TabAttachmentButton = new MelbeNex_2010.NetControls.Contols.ButtonEx();
            this.FormCloseButton = new MelbeNex_2010.NetControls.Contols.ButtonEx();
            this.TabHideButton = new MelbeNex_2010.NetControls.Contols.ButtonEx();
            this.label3 = new System.Windows.Forms.Label();
            this.UpdateLB = new System.Windows.Forms.Label();
            this.UserGroup.SuspendLayout();
            this.AccountGroup.SuspendLayout();
            this.logingroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LoginPic)).BeginInit();
            this.DaiLiGB.SuspendLayout();
            this.FuWuQiGB.SuspendLayout();
            this.AttachmentSetGB.SuspendLayout();
            this.SuspendLayout();
            // 
            // ValidTimeLB
            // 
            this.ValidTimeLB.AutoSize = true;
            this.ValidTimeLB.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ValidTimeLB.ForeColor = System.Drawing.Color.FromArgb(64,64,64);
            this.ValidTimeLB.Location = new System.Drawing.Point(78, 196);
            this.ValidTimeLB.Name = "ValidTimeLB";
            this.ValidTimeLB.Size = new System.Drawing.Size(65+6, 17);
            this.ValidTimeLB.TabIndex=10;
            this.ValidTimeLB.Text = "外链有效期:";
            // 
            // FileLB
            // 
            this.FileLB.AutoSize = true;
            this.FileLB.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FileLB.ForeColor = System.Drawing.Color.FromArgb(64,64,64);
            this.FileLB.Location = new System.Drawing.Point(90, 161);
            this.FileLB.Name = "FileLB";
            this.FileLB.Size = new System.Drawing.Size(53+6, 17);
            this.FileLB.TabIndex=10;
            this.FileLB.Text = "文件过滤:";
            // 
            // SendLB
            // 
            this.SendLB.AutoSize = true;
            this.SendLB.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SendLB.ForeColor = System.Drawing.Color.FromArgb(64,64,64);
            this.SendLB.Location = new System.Drawing.Point(90, 126);
            this.SendLB.Name = "SendLB";
            this.SendLB.Size = new System.Drawing.Size(53+6, 17);
            this.SendLB.TabIndex=10;
            this.SendLB.Text = "发送询问:";
            // 
            // AutoAutoTransferLB
            // 
            this.AutoAutoTransferLB.AutoSize = true;
            this.AutoAutoTransferLB.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AutoAutoTransferLB.ForeColor = System.Drawing.Color.FromArgb(64,64,64);
            this.AutoAutoTransferLB.Location = new System.Drawing.Point(90, 56);
            this.AutoAutoTransferLB.Name = "AutoAutoTransferLB";
            this.AutoAutoTransferLB.Size = new System.Drawing.Size(53+6, 17);
            this.AutoAutoTransferLB.TabIndex=10;
            this.AutoAutoTransferLB.Text = "附件转存:";
            // 
            // MinLB1
            // 
            this.MinLB1.AutoSize = true;
            this.MinLB1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinLB1.ForeColor = System.Drawing.Color.FromArgb(64,64,64);
            this.MinLB1.Location = new System.Drawing.Point(90, 91);
            this.MinLB1.Name = "MinLB1";
            this.MinLB1.Size = new System.Drawing.Size(53+6, 17);
            this.MinLB1.TabIndex=10;
            this.MinLB1.Text = "大小限制:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.FromArgb(64,64,64);
            this.label12.Location = new System.Drawing.Point(78, 21);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65+6, 17);
            this.label12.TabIndex=9;
            this.label12.Text = "启用云附件:";
            // 
            // UserGroup
            // 
            this.UserGroup.BackColor = System.Drawing.Color.Transparent;
            this.UserGroup.Controls.Add(this.useprogressBar);
            this.UserGroup.Controls.Add(this.sizelb);
            this.UserGroup.Font =new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UserGroup.ForeColor = System.Drawing.Color.FromArgb(18, 149, 209);
            this.UserGroup.Location = new System.Drawing.Point(562, 553);
            this.UserGroup.Name = "UserGroup";
            this.UserGroup.Size = new System.Drawing.Size(480, 90);
            this.UserGroup.TabIndex = 1;
            this.UserGroup.TabStop = false;
            this.UserGroup.Text = "容量";
            // 
            // useprogressBar
            // 
            this.useprogressBar.BackColor = System.Drawing.Color.White;
            this.useprogressBar.ColorTable = progressBarColorTable1;
            this.useprogressBar.Location = new System.Drawing.Point(30, 25);
            this.useprogressBar.Name = "useprogressBar";
            this.useprogressBar.Size = new System.Drawing.Size(419, 23);
            this.useprogressBar.TabIndex = 4;
            // 
            // sizelb
            // 
            this.sizelb.AutoSize = true;
            this.sizelb.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sizelb.ForeColor = System.Drawing.Color.FromArgb(64,64,64);
            this.sizelb.Location = new System.Drawing.Point(29, 55);
            this.sizelb.Name = "sizelb";
            this.sizelb.Size = new System.Drawing.Size(28, 17);
            this.sizelb.TabIndex = 3;
            this.sizelb.Text = "null";
            // 
            // AccountGroup
            // 
            this.AccountGroup.BackColor = System.Drawing.Color.Transparent;
            this.AccountGroup.Controls.Add(this.logoutBT);
            this.AccountGroup.Controls.Add(this.companylb);
            this.AccountGroup.Controls.Add(this.userlb);
            this.AccountGroup.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AccountGroup.ForeColor = System.Drawing.Color.FromArgb(18, 149, 209);
            this.AccountGroup.Location = new System.Drawing.Point(562, 439);
            this.AccountGroup.Name = "AccountGroup";
            this.AccountGroup.Size = new System.Drawing.Size(480, 100);
            this.AccountGroup.TabIndex = 0;
            this.AccountGroup.TabStop = false;
            this.AccountGroup.Text = "账户";
            // 
            // logoutBT
            // 
            this.logoutBT.BackgroundImage = Resources.BtnBg76_27_Normal;
            this.logoutBT.BackgroundImageLayout = ImageLayout.Stretch;
            this.logoutBT.FlatAppearance.BorderSize = 0;
            this.logoutBT.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.logoutBT.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.logoutBT.FlatStyle = FlatStyle.Flat;
            this.logoutBT.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.logoutBT.ForeColor = System.Drawing.Color.Black;
            this.logoutBT.Location = new System.Drawing.Point(369, 41);
            this.logoutBT.Name = "logoutBT";
            this.logoutBT.Size = new System.Drawing.Size(76, 27);
            this.logoutBT.TabIndex = 3;
            this.logoutBT.TabStop = false;
            this.logoutBT.Text = "注销";
            this.logoutBT.UseVisualStyleBackColor = true;
            this.logoutBT.EnabledChanged += new System.EventHandler(this.OKButton_EnabledChanged);
            this.logoutBT.Click += new System.EventHandler(this.logoutBT_Click);
            this.logoutBT.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OKButton_MouseDown);
            this.logoutBT.MouseEnter += new System.EventHandler(this.OKButton_MouseEnter);
            this.logoutBT.MouseLeave += new System.EventHandler(this.OKButton_MouseLeave);
            this.logoutBT.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OKButton_MouseUp);
            // 
            // companylb
            // 
            this.companylb.AutoSize = true;
            this.companylb.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.companylb.ForeColor = System.Drawing.Color.FromArgb(64,64,64);
            this.companylb.Location = new System.Drawing.Point(29, 59);
            this.companylb.Name = "companylb";
            this.companylb.Size = new System.Drawing.Size(28, 17);
            this.companylb.TabIndex = 2;
            this.companylb.Text = "null";
            // 
            // userlb
            // 
            this.userlb.AutoSize = true;
            this.userlb.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.userlb.ForeColor = System.Drawing.Color.FromArgb(75, 172, 198);
            this.userlb.Location = new System.Drawing.Point(29, 32);
            this.userlb.Name = "userlb";
            this.userlb.Size = new System.Drawing.Size(28, 17);
            this.userlb.TabIndex = 1;
            this.userlb.Text = "null";
            // 
            // logingroup
            // 
            this.logingroup.BackColor = System.Drawing.Color.Transparent;
            this.logingroup.Controls.Add(this.LoginPic);
            this.logingroup.Controls.Add(this.PassWordTextBox);
            this.logingroup.Controls.Add(this.UserTextBox);
            this.logingroup.Controls.Add(this.LoginMethodCB);
            this.logingroup.Controls.Add(this.UserCB);
            this.logingroup.Controls.Add(this.Line);
            this.logingroup.Controls.Add(this.passwordLB);
            this.logingroup.Controls.Add(this.label1);
            this.logingroup.Controls.Add(this.LoginMethodLB);
            this.logingroup.Controls.Add(this.label2);
            this.logingroup.Controls.Add(this.AccountButton);
            this.logingroup.Controls.Add(this.signupLB);
            this.logingroup.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.logingroup.ForeColor = System.Drawing.Color.FromArgb(18, 149, 209);
            this.logingroup.Location = new Point(1100, 106);
            this.logingroup.Name = "logingroup";
            this.logingroup.Size = new System.Drawing.Size(480, 181);
            this.logingroup.TabIndex = 6;
            this.logingroup.TabStop = false;
            this.logingroup.Text = "登录";
            // 
            // LoginPic
            // 
            this.LoginPic.Location = new System.Drawing.Point(188, 141);
            this.LoginPic.Name = "LoginPic";
            this.LoginPic.Size = new System.Drawing.Size(32, 32);
            this.LoginPic.TabIndex = 16;
            this.LoginPic.TabStop = false;
            // 
            // PassWordTextBox
            // 
            this.PassWordTextBox.BackColor = System.Drawing.Color.Transparent;
            this.PassWordTextBox.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PassWordTextBox.IsPassWord = false;
            this.PassWordTextBox.Location = new System.Drawing.Point(182, 68);
            this.PassWordTextBox.Name = "PassWordTextBox";
            this.PassWordTextBox.Size = new System.Drawing.Size(210, 24);
            this.PassWordTextBox.TabIndex = 2;
            this.PassWordTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PassWordTextBox_KeyPress);
            // 
            // UserTextBox
            // 
            this.UserTextBox.BackColor = System.Drawing.Color.Transparent;
            this.UserTextBox.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.UserTextBox.IsPassWord = false;
            this.UserTextBox.Location = new System.Drawing.Point(182, 35);
            this.UserTextBox.Name = "UserTextBox";
            this.UserTextBox.Size = new System.Drawing.Size(210, 24);
            this.UserTextBox.TabIndex = 1;
            // 
            // LoginMethodCB
            // 
            this.LoginMethodCB.ArrowColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.LoginMethodCB.BackColor = System.Drawing.Color.White;
            this.LoginMethodCB.BaseColor = System.Drawing.Color.White;
            this.LoginMethodCB.BorderColor = System.Drawing.Color.FromArgb(193, 200, 203);
            this.LoginMethodCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LoginMethodCB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LoginMethodCB.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LoginMethodCB.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.LoginMethodCB.FormattingEnabled = true;
            this.LoginMethodCB.Items.AddRange(new object[] {
            "网盘帐号登录",
            "企业帐号登录"});
            this.LoginMethodCB.Location = new Point(182, 102);
            this.LoginMethodCB.Name = "LoginMethodCB";
            this.LoginMethodCB.Size = new Size(121, 25);
            this.LoginMethodCB.TabIndex = 15;
            this.LoginMethodCB.SelectionChangeCommitted += new System.EventHandler(this.LoginMethodCB_SelectionChangeCommitted);
            // 
            // UserCB
            // 
            this.UserCB.FormattingEnabled = true;
            this.UserCB.Location = new System.Drawing.Point(170, 36);
            this.UserCB.Name = "UserCB";
            this.UserCB.Size = new System.Drawing.Size(218, 25);
            this.UserCB.TabIndex = 9;
            this.UserCB.Visible = false;
            // 
            // Line
            // 
            this.Line.BackColor = System.Drawing.Color.FromArgb(75, 172, 198);
            this.Line.ForeColor = System.Drawing.Color.FromArgb(18, 149, 209);
            this.Line.Location = new System.Drawing.Point(320, 162);
            this.Line.Name = "Line";
            this.Line.Size = new System.Drawing.Size(48, 1);
            this.Line.TabIndex = 7;
            // 
            // passwordLB
            // 
            this.passwordLB.AutoSize = true;
            this.passwordLB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.passwordLB.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.passwordLB.ForeColor = System.Drawing.Color.FromArgb(18, 149, 209);
            this.passwordLB.Location = new System.Drawing.Point(316, 149);
            this.passwordLB.Name = "passwordLB";
            this.passwordLB.Size = new System.Drawing.Size(56, 17);
            this.passwordLB.TabIndex = 6;
            this.passwordLB.Text = "找回密码";
            this.passwordLB.Click += new System.EventHandler(this.passwordLB_Click);
            this.passwordLB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.passwordLB_MouseDown);
            this.passwordLB.MouseUp += new System.Windows.Forms.MouseEventHandler(this.passwordLB_MouseUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(64,64,64);
            this.label1.Location = new System.Drawing.Point(79, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71 + 29, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "登录邮箱/手机号:";
            // 
            // LoginMethodLB
            // 
            this.LoginMethodLB.AutoSize = true;
            this.LoginMethodLB.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LoginMethodLB.ForeColor = System.Drawing.Color.FromArgb(64,64,64);
            this.LoginMethodLB.Location = new System.Drawing.Point(120, 105);
            this.LoginMethodLB.Name = "LoginMethodLB";
            this.LoginMethodLB.Size = new System.Drawing.Size(59, 17);
            this.LoginMethodLB.TabIndex = 0;
            this.LoginMethodLB.Text = "登录方式:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(64,64,64);
            this.label2.Location = new System.Drawing.Point(144, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35,17);
            this.label2.TabIndex = 0;
            this.label2.Text = "密码:";
            // 
            // AccountButton
            // 
            this.AccountButton.BackgroundImage = Resources.BtnBg76_27_Normal;
            this.AccountButton.BackgroundImageLayout = ImageLayout.Stretch;
            this.AccountButton.FlatAppearance.BorderSize = 0;
            this.AccountButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.AccountButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.AccountButton.FlatStyle = FlatStyle.Flat;
            this.AccountButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AccountButton.ForeColor = System.Drawing.Color.Black;
            this.AccountButton.Location = new System.Drawing.Point(235, 144);
            this.AccountButton.Name = "AccountButton";
            this.AccountButton.Size = new System.Drawing.Size(76, 27);
            this.AccountButton.TabIndex = 4;
            this.AccountButton.TabStop = false;
            this.AccountButton.Text = "登录";
            this.AccountButton.UseVisualStyleBackColor = true;
            this.AccountButton.EnabledChanged += new System.EventHandler(this.OKButton_EnabledChanged);
            this.AccountButton.Click += new System.EventHandler(this.AccountButton_Click);
            this.AccountButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OKButton_MouseDown);
            this.AccountButton.MouseEnter += new System.EventHandler(this.OKButton_MouseEnter);
            this.AccountButton.MouseLeave += new System.EventHandler(this.OKButton_MouseLeave);
            this.AccountButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OKButton_MouseUp);
            // 
            // signupLB
            // 
            this.signupLB.AutoSize = true;
            this.signupLB.LinkColor = System.Drawing.Color.FromArgb(75, 172, 198);
            this.signupLB.Location = new System.Drawing.Point(390, 38);
            this.signupLB.Name = "signupLB";
            this.signupLB.Size = new System.Drawing.Size(32, 17);
            this.signupLB.TabIndex = 3;
            this.signupLB.TabStop = true;
            this.signupLB.Text = "注册";
            this.signupLB.Visible = false;
            this.signupLB.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.signupLB_LinkClicked);
            // 
            // SetButton
            // 
            this.SetButton.BackColor = System.Drawing.Color.Transparent;
            this.SetButton.BackgroundImage = Resources.BtnBg76_27_Normal;
            this.SetButton.BackgroundImageLayout = ImageLayout.Stretch;

            this.SetButton.Enabled = false;
            this.SetButton.FlatAppearance.BorderSize = 0;
            this.SetButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.SetButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.SetButton.FlatStyle = FlatStyle.Flat;
            this.SetButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.SetButton.ForeColor = System.Drawing.Color.FromArgb(182,182,183);
            this.SetButton.Location = new System.Drawing.Point(429, 323);
            this.SetButton.Name = "SetButton";
            this.SetButton.Size = new System.Drawing.Size(76, 26);
            this.SetButton.TabIndex = 8;
            this.SetButton.TabStop = false;
            this.SetButton.Text = "应用";
            this.SetButton.UseVisualStyleBackColor = false;
            this.SetButton.EnabledChanged += new System.EventHandler(this.OKButton_EnabledChanged);
            this.SetButton.Click += new System.EventHandler(this.SetBotton_Click);
            this.SetButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OKButton_MouseDown);
            this.SetButton.MouseEnter += new System.EventHandler(this.OKButton_MouseEnter);
            this.SetButton.MouseLeave += new System.EventHandler(this.OKButton_MouseLeave);
            this.SetButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OKButton_MouseUp);
            // 
            // VersionLB
            // 
            this.VersionLB.AutoSize = true;
            this.VersionLB.BackColor = System.Drawing.Color.White;
            this.VersionLB.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.VersionLB.ForeColor = System.Drawing.Color.FromArgb(133,133,133);
            this.VersionLB.Location = new System.Drawing.Point(93, 330);
            this.VersionLB.Name = "VersionLB";
            this.VersionLB.Size = new System.Drawing.Size(40, 15);
            this.VersionLB.TabIndex = 9;
            this.VersionLB.Text = "3.3.0.1";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.White;
            this.label11.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.ForeColor = System.Drawing.Color.FromArgb(133,133,133);
            this.label11.Location = new System.Drawing.Point(30, 329);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(58, 15);
            this.label11.TabIndex = 10;
            this.label11.Text = "当前版本:";
            // 
            // CancleButton
            // 
            this.CancleButton.BackColor = System.Drawing.Color.Transparent;
            this.CancleButton.BackgroundImage = Resources.BtnBg76_27_Normal;
            this.CancleButton.BackgroundImageLayout = ImageLayout.Stretch;
            this.CancleButton.FlatAppearance.BorderSize = 0;
            this.CancleButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.CancleButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.CancleButton.FlatStyle = FlatStyle.Flat;
            this.CancleButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CancleButton.Location = new System.Drawing.Point(345, 323);
            this.CancleButton.Name = "CancleButton";
            this.CancleButton.Size = new System.Drawing.Size(76, 27);
            this.CancleButton.TabIndex = 8;
            this.CancleButton.TabStop = false;
            this.CancleButton.Text = "取消";
            this.CancleButton.UseVisualStyleBackColor = false;
            this.CancleButton.EnabledChanged += new System.EventHandler(this.OKButton_EnabledChanged);
            this.CancleButton.Click += new System.EventHandler(this.CancleButton_Click);
            this.CancleButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OKButton_MouseDown);
            this.CancleButton.MouseEnter += new System.EventHandler(this.OKButton_MouseEnter);
            this.CancleButton.MouseLeave += new System.EventHandler(this.OKButton_MouseLeave);
            this.CancleButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OKButton_MouseUp);
            // 
            // OKButton
            // 
            this.OKButton.BackColor = System.Drawing.Color.Transparent;
            this.OKButton.BackgroundImage = Resources.BtnBg76_27_Normal;
            this.OKButton.BackgroundImageLayout = ImageLayout.Stretch;
            this.OKButton.FlatAppearance.BorderSize = 0;
            this.OKButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.OKButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.OKButton.FlatStyle = FlatStyle.Flat;
            this.OKButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.OKButton.Location = new System.Drawing.Point(261, 323);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(76, 27);
            this.OKButton.TabIndex = 8;
            this.OKButton.TabStop = false;
            this.OKButton.Text = "确定";
            this.OKButton.UseVisualStyleBackColor = false;
            this.OKButton.EnabledChanged += new System.EventHandler(this.OKButton_EnabledChanged);
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            this.OKButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OKButton_MouseDown);
            this.OKButton.MouseEnter += new System.EventHandler(this.OKButton_MouseEnter);
            this.OKButton.MouseLeave += new System.EventHandler(this.OKButton_MouseLeave);
            this.OKButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OKButton_MouseUp);
            // 
            // AdvancedSettingsLB
            // 
            this.AdvancedSettingsLB.AutoSize = true;
            this.AdvancedSettingsLB.Cursor = Cursors.Hand;
            this.AdvancedSettingsLB.ForeColor = System.Drawing.Color.FromArgb(75, 172, 198);
            this.AdvancedSettingsLB.Location = new System.Drawing.Point(193, 341);
            this.AdvancedSettingsLB.Name = "AdvancedSettingsLB";
            this.AdvancedSettingsLB.Size = new System.Drawing.Size(53, 12);
            this.AdvancedSettingsLB.TabIndex = 6;
            this.AdvancedSettingsLB.Text = "高级设置";
            this.AdvancedSettingsLB.Visible = false;
            this.AdvancedSettingsLB.Click += new System.EventHandler(this.AdvancedSettingLB_Click);
            this.AdvancedSettingsLB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AdvancedSettingLB_MouseDown);
            this.AdvancedSettingsLB.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AdvancedSettingsLB_MouseUp);
            // 
            // AdvancedSettingLine
            // 
            this.AdvancedSettingLine.BackColor = System.Drawing.Color.FromArgb(75, 172, 198);
            this.AdvancedSettingLine.ForeColor = System.Drawing.Color.FromArgb(75, 172, 198);
            this.AdvancedSettingLine.Location = new System.Drawing.Point(195, 356);
            this.AdvancedSettingLine.Name = "AdvancedSettingLine";
            this.AdvancedSettingLine.Size = new System.Drawing.Size(48, 1);
            this.AdvancedSettingLine.TabIndex = 7;
            this.AdvancedSettingLine.Visible = false;
            // 
            // DaiLiGB
            // 
            this.DaiLiGB.BackColor = System.Drawing.Color.Transparent;
            this.DaiLiGB.Controls.Add(this.ProxyPasswordTB);
            this.DaiLiGB.Controls.Add(this.ProxyUserTB);
            this.DaiLiGB.Controls.Add(this.ProxyTypeCB);
            this.DaiLiGB.Controls.Add(this.ProxyAddressTB);
            this.DaiLiGB.Controls.Add(this.ProxyPortTB);
            this.DaiLiGB.Controls.Add(this.ManualProxyRB);
            this.DaiLiGB.Controls.Add(this.AutoProxyRB);
            this.DaiLiGB.Controls.Add(this.NoUseProxyRB);
            this.DaiLiGB.Controls.Add(this.ProxyCheckPasswordCB);
            this.DaiLiGB.Controls.Add(this.ProxyPasswordLB);
            this.DaiLiGB.Controls.Add(this.ProxyUserLB);
            this.DaiLiGB.Controls.Add(this.ProxyPortLB);
            this.DaiLiGB.Controls.Add(this.ProxyAddressLB);
            this.DaiLiGB.Controls.Add(this.ProxyTypeLB);
            this.DaiLiGB.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DaiLiGB.ForeColor = System.Drawing.Color.FromArgb(18, 149, 209);
            this.DaiLiGB.Location = new System.Drawing.Point(27, 76);
            this.DaiLiGB.Name = "DaiLiGB";
            this.DaiLiGB.Size = new System.Drawing.Size(480, 230);
            this.DaiLiGB.TabIndex = 9;
            this.DaiLiGB.TabStop = false;
            this.DaiLiGB.Text = "代理设置";
            // 
            // ProxyPasswordTB
            // 
            this.ProxyPasswordTB.BackColor = System.Drawing.Color.Transparent;
            this.ProxyPasswordTB.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ProxyPasswordTB.ForeColor = System.Drawing.Color.FromArgb(64,64,64);
            this.ProxyPasswordTB.IsPassWord = false;
            this.ProxyPasswordTB.Location = new System.Drawing.Point(265, 187);
            this.ProxyPasswordTB.Name = "ProxyPasswordTB";
            this.ProxyPasswordTB.Size = new System.Drawing.Size(125, 24);
            this.ProxyPasswordTB.TabIndex = 17;
            // 
            // ProxyUserTB
            // 
            this.ProxyUserTB.BackColor = System.Drawing.Color.Transparent;
            this.ProxyUserTB.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ProxyUserTB.ForeColor = System.Drawing.Color.FromArgb(64,64,64);
            this.ProxyUserTB.IsPassWord = false;
            this.ProxyUserTB.Location = new System.Drawing.Point(79, 187);
            this.ProxyUserTB.Name = "ProxyUserTB";
            this.ProxyUserTB.Size = new System.Drawing.Size(125, 24);
            this.ProxyUserTB.TabIndex = 17;
            // 
            // ProxyTypeCB
            // 
            this.ProxyTypeCB.ArrowColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.ProxyTypeCB.BackColor = System.Drawing.Color.White;
            this.ProxyTypeCB.BaseColor = System.Drawing.Color.White;
            this.ProxyTypeCB.BorderColor = System.Drawing.Color.FromArgb(193, 200, 203);
            this.ProxyTypeCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ProxyTypeCB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ProxyTypeCB.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ProxyTypeCB.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.ProxyTypeCB.FormattingEnabled = true;
            this.ProxyTypeCB.Items.AddRange(new object[] {
            "HTTP"
            });
            this.ProxyTypeCB.Location = new System.Drawing.Point(66, 102);
            this.ProxyTypeCB.Name = "ProxyTypeCB";
            this.ProxyTypeCB.Size = new System.Drawing.Size(124, 25);
            this.ProxyTypeCB.TabIndex = 15;
            this.ProxyTypeCB.SelectionChangeCommitted += new System.EventHandler(this.ProxyTypeCB_SelectionChangeCommitted);
            // 
            // ProxyAddressTB
            // 
            this.ProxyAddressTB.BackColor = System.Drawing.Color.Transparent;
            this.ProxyAddressTB.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ProxyAddressTB.ForeColor = System.Drawing.Color.FromArgb(64,64,64);
            this.ProxyAddressTB.IsPassWord = false;
            this.ProxyAddressTB.Location = new System.Drawing.Point(66, 131);
            this.ProxyAddressTB.Name = "ProxyAddressTB";
            this.ProxyAddressTB.Size = new System.Drawing.Size(125, 24);
            this.ProxyAddressTB.TabIndex = 17;
            // 
            // ProxyPortTB
            // 
            this.ProxyPortTB.BackColor = System.Drawing.Color.Transparent;
            this.ProxyPortTB.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ProxyPortTB.ForeColor = System.Drawing.Color.FromArgb(64,64,64);
            this.ProxyPortTB.IsPassWord = false;
            this.ProxyPortTB.Location = new System.Drawing.Point(264, 131);
            this.ProxyPortTB.Name = "ProxyPortTB";
            this.ProxyPortTB.Size = new System.Drawing.Size(125, 24);
            this.ProxyPortTB.TabIndex = 17;
            // 
            // ManualProxyRB
            // 
            this.ManualProxyRB.AutoSize = true;
            this.ManualProxyRB.BaseColor = System.Drawing.Color.FromArgb(84, 167, 43);
            this.ManualProxyRB.BorderBaseColor = System.Drawing.Color.FromArgb(133, 133, 133);
            this.ManualProxyRB.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ManualProxyRB.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.ManualProxyRB.Location = new System.Drawing.Point(31, 77);
            this.ManualProxyRB.Name = "ManualProxyRB";
            this.ManualProxyRB.Size = new System.Drawing.Size(73, 19);
            this.ManualProxyRB.TabIndex = 16;
            this.ManualProxyRB.Text = "手工配置";
            this.ManualProxyRB.UseVisualStyleBackColor = true;
            this.ManualProxyRB.Click += new System.EventHandler(this.ManualProxyRB_Click);
            // 
            // AutoProxyRB
            // 
            this.AutoProxyRB.AutoSize = true;
            this.AutoProxyRB.BaseColor = System.Drawing.Color.FromArgb(84, 167, 43);
            this.AutoProxyRB.BorderBaseColor = System.Drawing.Color.FromArgb(133, 133, 133);
            this.AutoProxyRB.Checked = true;
            this.AutoProxyRB.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.AutoProxyRB.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.AutoProxyRB.Location = new System.Drawing.Point(31, 51);
            this.AutoProxyRB.Name = "AutoProxyRB";
            this.AutoProxyRB.Size = new System.Drawing.Size(73, 19);
            this.AutoProxyRB.TabIndex = 16;
            this.AutoProxyRB.TabStop = true;
            this.AutoProxyRB.Text = "自动检测";
            this.AutoProxyRB.UseVisualStyleBackColor = true;
            this.AutoProxyRB.Click += new System.EventHandler(this.AutoProxyRB_Click);
            // 
            // NoUseProxyRB
            // 
            this.NoUseProxyRB.AutoSize = true;
            this.NoUseProxyRB.BaseColor = System.Drawing.Color.FromArgb(84, 167, 43);
            this.NoUseProxyRB.BorderBaseColor = System.Drawing.Color.FromArgb(133, 133, 133);
            this.NoUseProxyRB.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.NoUseProxyRB.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.NoUseProxyRB.Location = new System.Drawing.Point(31, 25);
            this.NoUseProxyRB.Name = "NoUseProxyRB";
            this.NoUseProxyRB.Size = new System.Drawing.Size(85, 19);
            this.NoUseProxyRB.TabIndex = 16;
            this.NoUseProxyRB.Text = "不使用代理";
            this.NoUseProxyRB.UseVisualStyleBackColor = true;
            this.NoUseProxyRB.Click += new System.EventHandler(this.NoUseProxyRB_Click);
            // 
            // ProxyCheckPasswordCB
            // 
            this.ProxyCheckPasswordCB.AutoSize = true;
            this.ProxyCheckPasswordCB.BaseColor = System.Drawing.Color.FromArgb(62, 159, 11);
            this.ProxyCheckPasswordCB.BorderBaseColor = System.Drawing.Color.FromArgb(133, 133, 133);
            this.ProxyCheckPasswordCB.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ProxyCheckPasswordCB.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.ProxyCheckPasswordCB.Location = new System.Drawing.Point(31, 164);
            this.ProxyCheckPasswordCB.Name = "ProxyCheckPasswordCB";
            this.ProxyCheckPasswordCB.Size = new System.Drawing.Size(134, 19);
            this.ProxyCheckPasswordCB.TabIndex = 14;
            this.ProxyCheckPasswordCB.Text = "代理服务器需要密码";
            this.ProxyCheckPasswordCB.UseVisualStyleBackColor = true;
            this.ProxyCheckPasswordCB.Click += new System.EventHandler(this.ProxyCheckPasswordCB_Click);
            // 
            // ProxyPasswordLB
            // 
            this.ProxyPasswordLB.AutoSize = true;
            this.ProxyPasswordLB.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ProxyPasswordLB.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.ProxyPasswordLB.Location = new System.Drawing.Point(227, 191);
            this.ProxyPasswordLB.Name = "ProxyPasswordLB";
            this.ProxyPasswordLB.Size = new System.Drawing.Size(34, 15);
            this.ProxyPasswordLB.TabIndex = 12;
            this.ProxyPasswordLB.Text = "密码:";
            // 
            // ProxyUserLB
            // 
            this.ProxyUserLB.AutoSize = true;
            this.ProxyUserLB.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ProxyUserLB.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.ProxyUserLB.Location = new System.Drawing.Point(30, 191);
            this.ProxyUserLB.Name = "ProxyUserLB";
            this.ProxyUserLB.Size = new System.Drawing.Size(46, 15);
            this.ProxyUserLB.TabIndex = 10;
            this.ProxyUserLB.Text = "用户名:";
            // 
            // ProxyPortLB
            // 
            this.ProxyPortLB.AutoSize = true;
            this.ProxyPortLB.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ProxyPortLB.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.ProxyPortLB.Location = new System.Drawing.Point(227, 135);
            this.ProxyPortLB.Name = "ProxyPortLB";
            this.ProxyPortLB.Size = new System.Drawing.Size(34, 15);
            this.ProxyPortLB.TabIndex = 7;
            this.ProxyPortLB.Text = "端口:";
            // 
            // ProxyAddressLB
            // 
            this.ProxyAddressLB.AutoSize = true;
            this.ProxyAddressLB.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ProxyAddressLB.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.ProxyAddressLB.Location = new System.Drawing.Point(30, 135);
            this.ProxyAddressLB.Name = "ProxyAddressLB";
            this.ProxyAddressLB.Size = new System.Drawing.Size(34, 15);
            this.ProxyAddressLB.TabIndex = 5;
            this.ProxyAddressLB.Text = "地址:";
            // 
            // ProxyTypeLB
            // 
            this.ProxyTypeLB.AutoSize = true;
            this.ProxyTypeLB.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ProxyTypeLB.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.ProxyTypeLB.Location = new System.Drawing.Point(30, 106);
            this.ProxyTypeLB.Name = "ProxyTypeLB";
            this.ProxyTypeLB.Size = new System.Drawing.Size(34, 15);
            this.ProxyTypeLB.TabIndex = 5;
            this.ProxyTypeLB.Text = "类型:";
            // 
            // FuWuQiGB
            // 
            this.FuWuQiGB.BackColor = System.Drawing.Color.Transparent;
            this.FuWuQiGB.Controls.Add(this.StartRenZhengBtn);
            this.FuWuQiGB.Controls.Add(this.CertificationAddressTB);
            this.FuWuQiGB.Controls.Add(this.EvritraServerAddressTB);
            this.FuWuQiGB.Controls.Add(this.UseCertificationCB);
            this.FuWuQiGB.Controls.Add(this.RestoreDefaultButton);
            this.FuWuQiGB.Controls.Add(this.CertificationAddressLB);
            this.FuWuQiGB.Controls.Add(this.label7);
            this.FuWuQiGB.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FuWuQiGB.ForeColor = System.Drawing.Color.FromArgb(18, 149, 209);
            this.FuWuQiGB.Location = new System.Drawing.Point(562, 76);
            this.FuWuQiGB.Name = "FuWuQiGB";
            this.FuWuQiGB.Size = new System.Drawing.Size(480, 174);
            this.FuWuQiGB.TabIndex = 12;
            this.FuWuQiGB.TabStop = false;
            this.FuWuQiGB.Text = "服务器设置";
            this.FuWuQiGB.VisibleChanged += new System.EventHandler(this.FuWuQiGB_VisibleChanged);
            // 
            // StartRenZhengBtn
            // 
            this.StartRenZhengBtn.BackgroundImage = Resources.BtnBg76_27_Normal;
            this.StartRenZhengBtn.BackgroundImageLayout = ImageLayout.Stretch;
            this.StartRenZhengBtn.FlatAppearance.BorderSize = 0;
            this.StartRenZhengBtn.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.StartRenZhengBtn.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.StartRenZhengBtn.FlatStyle = FlatStyle.Flat;
            this.StartRenZhengBtn.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StartRenZhengBtn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.StartRenZhengBtn.Enabled = false;
            this.StartRenZhengBtn.Location = new System.Drawing.Point(360, 131);
            this.StartRenZhengBtn.Name = "StartRenZhengBtn";
            this.StartRenZhengBtn.Size = new System.Drawing.Size(76, 27);
            this.StartRenZhengBtn.TabIndex = 17;
            this.StartRenZhengBtn.TabStop = false;
            this.StartRenZhengBtn.Text = "启用设置";
            this.StartRenZhengBtn.UseVisualStyleBackColor = true;
            this.StartRenZhengBtn.EnabledChanged += new System.EventHandler(this.OKButton_EnabledChanged);
            this.StartRenZhengBtn.Click += new System.EventHandler(this.OKButton_Click_DaiLi_Fuwuqi);
            this.StartRenZhengBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OKButton_MouseDown);
            this.StartRenZhengBtn.MouseEnter += new System.EventHandler(this.OKButton_MouseEnter);
            this.StartRenZhengBtn.MouseLeave += new System.EventHandler(this.OKButton_MouseLeave);
            this.StartRenZhengBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OKButton_MouseUp);
            // 
            // CertificationAddressTB
            // 
            this.CertificationAddressTB.BackColor = System.Drawing.Color.Transparent;
            this.CertificationAddressTB.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CertificationAddressTB.ForeColor = System.Drawing.Color.FromArgb(64,64,64);
            this.CertificationAddressTB.IsPassWord = false;
            this.CertificationAddressTB.Location = new System.Drawing.Point(104, 92);
            this.CertificationAddressTB.Name = "CertificationAddressTB";
            this.CertificationAddressTB.Size = new System.Drawing.Size(210, 24);
            this.CertificationAddressTB.TabIndex = 16;
            this.CertificationAddressTB.Leave += new System.EventHandler(this.CertificationAddressTB_Leave);
            // 
            // EvritraServerAddressTB
            // 
            this.EvritraServerAddressTB.BackColor = System.Drawing.Color.Transparent;
            this.EvritraServerAddressTB.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.EvritraServerAddressTB.ForeColor = System.Drawing.Color.FromArgb(64,64,64);
            this.EvritraServerAddressTB.IsPassWord = false;
            this.EvritraServerAddressTB.Location = new System.Drawing.Point(104, 30);
            this.EvritraServerAddressTB.Name = "EvritraServerAddressTB";
            this.EvritraServerAddressTB.Size = new System.Drawing.Size(210, 24);
            this.EvritraServerAddressTB.TabIndex = 16;
            this.EvritraServerAddressTB.Leave += new System.EventHandler(this.EvritraServerAddressTB_Leave);
            // 
            // UseCertificationCB
            // 
            this.UseCertificationCB.AutoSize = true;
            this.UseCertificationCB.BaseColor = System.Drawing.Color.FromArgb(62, 159, 11);
            this.UseCertificationCB.BorderBaseColor = System.Drawing.Color.FromArgb(133, 133, 133);
            this.UseCertificationCB.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UseCertificationCB.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.UseCertificationCB.Location = new System.Drawing.Point(44, 66);
            this.UseCertificationCB.Name = "UseCertificationCB";
            this.UseCertificationCB.Size = new System.Drawing.Size(123, 21);
            this.UseCertificationCB.TabIndex = 15;
            this.UseCertificationCB.Text = "使用企业认证服务";
            this.UseCertificationCB.UseVisualStyleBackColor = true;
            this.UseCertificationCB.Click += new System.EventHandler(this.UseCertificationCB_Click);
            // 
            // RestoreDefaultButton
            // 
            this.RestoreDefaultButton.BackgroundImage = Resources.BtnBg76_27_Normal;
            this.RestoreDefaultButton.BackgroundImageLayout = ImageLayout.Stretch;
            this.RestoreDefaultButton.FlatAppearance.BorderSize = 0;
            this.RestoreDefaultButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.RestoreDefaultButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.RestoreDefaultButton.FlatStyle = FlatStyle.Flat;
            this.RestoreDefaultButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RestoreDefaultButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.RestoreDefaultButton.Location = new System.Drawing.Point(260, 133);
            this.RestoreDefaultButton.Name = "RestoreDefaultButton";
            this.RestoreDefaultButton.Size = new System.Drawing.Size(76, 27);
            this.RestoreDefaultButton.TabIndex = 6;
            this.RestoreDefaultButton.TabStop = false;
            this.RestoreDefaultButton.Text = "恢复默认";
            this.RestoreDefaultButton.UseVisualStyleBackColor = true;
            this.RestoreDefaultButton.EnabledChanged += new System.EventHandler(this.OKButton_EnabledChanged);
            this.RestoreDefaultButton.Click += new System.EventHandler(this.RestoreDefaultButton_Click);
            this.RestoreDefaultButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OKButton_MouseDown);
            this.RestoreDefaultButton.MouseEnter += new System.EventHandler(this.OKButton_MouseEnter);
            this.RestoreDefaultButton.MouseLeave += new System.EventHandler(this.OKButton_MouseLeave);
            this.RestoreDefaultButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OKButton_MouseUp);
            // 
            // CertificationAddressLB
            // 
            this.CertificationAddressLB.AutoSize = true;
            this.CertificationAddressLB.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CertificationAddressLB.ForeColor = System.Drawing.Color.FromArgb(64,64,64);
            this.CertificationAddressLB.Location = new System.Drawing.Point(41, 95);
            this.CertificationAddressLB.Name = "CertificationAddressLB";
            this.CertificationAddressLB.Size = new System.Drawing.Size(59, 17);
            this.CertificationAddressLB.TabIndex = 4;
            this.CertificationAddressLB.Text = "认证地址:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.FromArgb(64,64,64);
            this.label7.Location = new System.Drawing.Point(29, 34);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(71, 17);
            this.label7.TabIndex = 1;
            this.label7.Text = "服务器地址:";
            // 
            // AttachmentSetGB
            // 
            this.AttachmentSetGB.BackColor = System.Drawing.Color.Transparent;
            this.AttachmentSetGB.Controls.Add(this.label8);
            this.AttachmentSetGB.Controls.Add(this.MinLB2);
            this.AttachmentSetGB.Controls.Add(this.label5);
            this.AttachmentSetGB.Controls.Add(this.FileTB);
            this.AttachmentSetGB.Controls.Add(this.ValidTimeCBox);
            this.AttachmentSetGB.Controls.Add(this.MinCbox);
            this.AttachmentSetGB.Controls.Add(this.SendCB);
            this.AttachmentSetGB.Controls.Add(this.AutoTransferCB);
            this.AttachmentSetGB.Controls.Add(this.ToggleCheckBox);
            this.AttachmentSetGB.Controls.Add(this.ValidTimeLB);
            this.AttachmentSetGB.Controls.Add(this.FileLB);
            this.AttachmentSetGB.Controls.Add(this.label12);
            this.AttachmentSetGB.Controls.Add(this.SendLB);
            this.AttachmentSetGB.Controls.Add(this.AutoAutoTransferLB);
            this.AttachmentSetGB.Controls.Add(this.MinLB1);
            this.AttachmentSetGB.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AttachmentSetGB.ForeColor = System.Drawing.Color.FromArgb(18, 149, 209);
            this.AttachmentSetGB.Location = new System.Drawing.Point(47, 439);
            this.AttachmentSetGB.Name = "AttachmentSetGB";
            this.AttachmentSetGB.Size = new System.Drawing.Size(480, 228);
            this.AttachmentSetGB.TabIndex = 13;
            this.AttachmentSetGB.TabStop = false;
            this.AttachmentSetGB.Text = "附件设置";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.DodgerBlue;
            this.label8.Location = new System.Drawing.Point(184, 127);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(200+5, 17);
            this.label8.TabIndex = 19;
            this.label8.Text = "*每次发送邮件时提示是否使用云附件";
            // 
            // MinLB2
            // 
            this.MinLB2.AutoSize = true;
            this.MinLB2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinLB2.ForeColor = System.Drawing.Color.DodgerBlue;
            this.MinLB2.Location = new System.Drawing.Point(233, 93);
            this.MinLB2.Name = "MinLB2";
            this.MinLB2.Size = new System.Drawing.Size(181, 17);
            this.MinLB2.TabIndex = 18;
            this.MinLB2.Text = "*当附件大于限制时将使用云附件";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.DodgerBlue;
            this.label5.Location = new System.Drawing.Point(181, 57);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(229, 17);
            this.label5.TabIndex = 17;
            this.label5.Text = "*启用后收到邮件的附件将自动转存到网盘";
            // 
            // FileTB
            // 
            this.FileTB.BackColor = System.Drawing.Color.Transparent;
            this.FileTB.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FileTB.ForeColor = System.Drawing.Color.FromArgb(64,64,64);
            this.FileTB.IsPassWord = false;
            this.FileTB.Location = new System.Drawing.Point(155, 158);
            this.FileTB.Name = "FileTB";
            this.FileTB.Size = new System.Drawing.Size(210, 24);
            this.FileTB.TabIndex = 16;
            this.FileTB.Click+=new EventHandler(FileTB_Click);
            this.FileTB.KeyDown+=new KeyEventHandler(FileTB_KeyDown);
            this.FileTB.KeyPress += new KeyPressEventHandler(FileTB_KeyPress);
            this.FileTB.Leave+=new EventHandler(FileTB_Leave);
            // 
            // ValidTimeCBox
            // 
            this.ValidTimeCBox.ArrowColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.ValidTimeCBox.BackColor = System.Drawing.Color.White;
            this.ValidTimeCBox.BaseColor = System.Drawing.Color.White;
            this.ValidTimeCBox.BorderColor = System.Drawing.Color.FromArgb(193, 200, 203);
            this.ValidTimeCBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ValidTimeCBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ValidTimeCBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ValidTimeCBox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.ValidTimeCBox.FormattingEnabled = true;
            this.ValidTimeCBox.Items.AddRange(new object[] {
            "一天",
            "一周",
            "两周",
            "一个月",
            "两个月"});
            this.ValidTimeCBox.Location = new System.Drawing.Point(155, 193);
            this.ValidTimeCBox.Name = "ValidTimeCBox";
            this.ValidTimeCBox.Size = new System.Drawing.Size(67, 25);
            this.ValidTimeCBox.TabIndex = 15;
            this.ValidTimeCBox.SelectionChangeCommitted += new System.EventHandler(this.ValidTimeCBox_SelectionChangeCommitted);
            // 
            // MinCbox
            // 
            this.MinCbox.ArrowColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.MinCbox.BackColor = System.Drawing.Color.White;
            this.MinCbox.BaseColor = System.Drawing.Color.White;
            this.MinCbox.BorderColor = System.Drawing.Color.FromArgb(193, 200, 203);
            this.MinCbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MinCbox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.MinCbox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinCbox.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.MinCbox.FormattingEnabled = true;
            this.MinCbox.Items.AddRange(new object[] {
            "不限制",
            "512 KB",
            "1 MB",
            "5 MB",
            "10 MB",
            "20 MB",
            "50 MB",
            "100 MB"
            });
            this.MinCbox.Location = new System.Drawing.Point(155, 88);
            this.MinCbox.Name = "MinCbox";
            this.MinCbox.Size = new System.Drawing.Size(67, 25);
            this.MinCbox.TabIndex = 15;
            this.MinCbox.SelectionChangeCommitted += new System.EventHandler(this.MinCbox_SelectionChangeCommitted);
            // 
            // SendCB
            // 
            this.SendCB.AutoSize = true;
            this.SendCB.BaseColor = System.Drawing.Color.FromArgb(62, 159, 11);
            this.SendCB.BorderBaseColor = System.Drawing.Color.FromArgb(133, 133, 133);
            this.SendCB.Location = new System.Drawing.Point(155, 128);
            this.SendCB.Name = "SendCB";
            this.SendCB.Size = new System.Drawing.Size(15, 14);
            this.SendCB.TabIndex = 14;
            this.SendCB.UseVisualStyleBackColor = true;
            this.SendCB.Click += new System.EventHandler(this.SendCB_Click);
            // 
            // AutoTransferCB
            // 
            this.AutoTransferCB.AutoSize = true;
            this.AutoTransferCB.BaseColor = System.Drawing.Color.FromArgb(62, 159, 11);
            this.AutoTransferCB.BorderBaseColor = System.Drawing.Color.FromArgb(133, 133, 133);
            this.AutoTransferCB.Location = new System.Drawing.Point(155, 58);
            this.AutoTransferCB.Name = "AutoTransferCB";
            this.AutoTransferCB.Size = new System.Drawing.Size(15, 14);
            this.AutoTransferCB.TabIndex = 14;
            this.AutoTransferCB.UseVisualStyleBackColor = true;
            this.AutoTransferCB.Click += new System.EventHandler(this.AutoTransferCB_Click);
            // 
            // ToggleCheckBox
            // 
            this.ToggleCheckBox.AutoSize = true;
            this.ToggleCheckBox.BaseColor = System.Drawing.Color.FromArgb(62, 159, 11);
            this.ToggleCheckBox.BorderBaseColor = System.Drawing.Color.FromArgb(133, 133, 133);
            this.ToggleCheckBox.Location = new System.Drawing.Point(155, 23);
            this.ToggleCheckBox.Name = "ToggleCheckBox";
            this.ToggleCheckBox.Size = new System.Drawing.Size(15, 14);
            this.ToggleCheckBox.TabIndex = 14;
            this.ToggleCheckBox.UseVisualStyleBackColor = true;
            this.ToggleCheckBox.Click += new System.EventHandler(this.ToggleCheckBox_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Cursor = System.Windows.Forms.Cursors.Default;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(59, 174, 216);
            this.label4.Location = new System.Drawing.Point(1225, 77);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(221 + 20, 20);
            this.label4.TabIndex = 6;
            this.label4.Text = "欢迎使用云存储系统Outlook插件";
            // 
            // TabZhanghaoButton
            // 
            this.TabZhanghaoButton.BackColor = System.Drawing.Color.Transparent;
            this.TabZhanghaoButton.FlatAppearance.BorderSize = 0;
            this.TabZhanghaoButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.TabZhanghaoButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.TabZhanghaoButton.FlatStyle = FlatStyle.Flat;
            this.TabZhanghaoButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TabZhanghaoButton.ForeColor = System.Drawing.Color.White;
            this.TabZhanghaoButton.Location = new System.Drawing.Point(104, 32);
            this.TabZhanghaoButton.Name = "TabZhanghaoButton";
            this.TabZhanghaoButton.Size = new System.Drawing.Size(80, 25);
            this.TabZhanghaoButton.TabIndex = 14;
            this.TabZhanghaoButton.TabStop = false;
            this.TabZhanghaoButton.Text = "帐号设置";
            this.TabZhanghaoButton.UseVisualStyleBackColor = false;
            this.TabZhanghaoButton.EnabledChanged += new System.EventHandler(this.TabAttachmentButton_EnabledChanged);
            this.TabZhanghaoButton.Click += new System.EventHandler(this.TabZhanghaoButton_Click);
            this.TabZhanghaoButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TabAttachmentButton_MouseDown);
            this.TabZhanghaoButton.MouseEnter += new System.EventHandler(this.TabAttachmentButton_MouseEnter);
            this.TabZhanghaoButton.MouseLeave += new System.EventHandler(this.TabAttachmentButton_MouseLeave);
            this.TabZhanghaoButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TabAttachmentButton_MouseUp);
            // 
            // TabDaiLiButton
            // 
            this.TabDaiLiButton.BackColor = System.Drawing.Color.Transparent;
            this.TabDaiLiButton.FlatAppearance.BorderSize = 0;
            this.TabDaiLiButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.TabDaiLiButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.TabDaiLiButton.FlatStyle = FlatStyle.Flat;
            this.TabDaiLiButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TabDaiLiButton.ForeColor = System.Drawing.Color.White;
            this.TabDaiLiButton.Location = new System.Drawing.Point(192, 32);
            this.TabDaiLiButton.Name = "TabDaiLiButton";
            this.TabDaiLiButton.Size = new System.Drawing.Size(80, 25);
            this.TabDaiLiButton.TabIndex = 14;
            this.TabDaiLiButton.TabStop = false;
            this.TabDaiLiButton.Text = "代理设置";
            this.TabDaiLiButton.UseVisualStyleBackColor = false;
            this.TabDaiLiButton.EnabledChanged += new System.EventHandler(this.TabAttachmentButton_EnabledChanged);
            this.TabDaiLiButton.Click += new System.EventHandler(this.TabDaiLiButton_Click);
            this.TabDaiLiButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TabAttachmentButton_MouseDown);
            this.TabDaiLiButton.MouseEnter += new System.EventHandler(this.TabAttachmentButton_MouseEnter);
            this.TabDaiLiButton.MouseLeave += new System.EventHandler(this.TabAttachmentButton_MouseLeave);
            this.TabDaiLiButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TabAttachmentButton_MouseUp);
            // 
            // TabFuWuQiButton
            // 
            this.TabFuWuQiButton.BackColor = System.Drawing.Color.Transparent;
            this.TabFuWuQiButton.FlatAppearance.BorderSize = 0;
            this.TabFuWuQiButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.TabFuWuQiButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.TabFuWuQiButton.FlatStyle = FlatStyle.Flat;
            this.TabFuWuQiButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TabFuWuQiButton.ForeColor = System.Drawing.Color.White;
            this.TabFuWuQiButton.Location = new System.Drawing.Point(282, 32);
            this.TabFuWuQiButton.Name = "TabFuWuQiButton";
            this.TabFuWuQiButton.Size = new System.Drawing.Size(80, 25);
            this.TabFuWuQiButton.TabIndex = 14;
            this.TabFuWuQiButton.TabStop = false;
            this.TabFuWuQiButton.Text = "服务器设置";
            this.TabFuWuQiButton.UseVisualStyleBackColor = false;
           this.TabFuWuQiButton.EnabledChanged += new System.EventHandler(this.TabAttachmentButton_EnabledChanged);
            this.TabFuWuQiButton.Click += new System.EventHandler(this.TabFuWuQiButton_Click);
            this.TabFuWuQiButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TabAttachmentButton_MouseDown);
            this.TabFuWuQiButton.MouseEnter += new System.EventHandler(this.TabAttachmentButton_MouseEnter);
            this.TabFuWuQiButton.MouseLeave += new System.EventHandler(this.TabAttachmentButton_MouseLeave);
            this.TabFuWuQiButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TabAttachmentButton_MouseUp);
            // 
            // TabAttachmentButton
            // 
            this.TabAttachmentButton.BackColor = System.Drawing.Color.Transparent;
            this.TabAttachmentButton.FlatAppearance.BorderSize = 0;
            this.TabAttachmentButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.TabAttachmentButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.TabAttachmentButton.FlatStyle = FlatStyle.Flat;
            this.TabAttachmentButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TabAttachmentButton.ForeColor = System.Drawing.Color.White;
            this.TabAttachmentButton.Location = new System.Drawing.Point(10, 32);
            this.TabAttachmentButton.Name = "TabAttachmentButton";
            this.TabAttachmentButton.Size = new System.Drawing.Size(80, 25);
            this.TabAttachmentButton.TabIndex = 14;
            this.TabAttachmentButton.TabStop = false;
            this.TabAttachmentButton.Text = "附件设置";
            this.TabAttachmentButton.UseVisualStyleBackColor = false;
            this.TabAttachmentButton.EnabledChanged += new System.EventHandler(this.TabAttachmentButton_EnabledChanged);
            this.TabAttachmentButton.Click += new System.EventHandler(this.TabAttachmentButton_Click);
            this.TabAttachmentButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TabAttachmentButton_MouseDown);
            this.TabAttachmentButton.MouseEnter += new System.EventHandler(this.TabAttachmentButton_MouseEnter);
            this.TabAttachmentButton.MouseLeave += new System.EventHandler(this.TabAttachmentButton_MouseLeave);
            this.TabAttachmentButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TabAttachmentButton_MouseUp);
            // 
            // FormCloseButton
            // 
            this.FormCloseButton.BackColor = System.Drawing.Color.Transparent;
            this.FormCloseButton.BackgroundImage = Resources.SettingClose_Normal;
            this.FormCloseButton.FlatAppearance.BorderSize = 0;
            this.FormCloseButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.FormCloseButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.FormCloseButton.FlatStyle = FlatStyle.Flat;
            this.FormCloseButton.Location = new System.Drawing.Point(507 + 1, 0);
            this.FormCloseButton.Name = "FormCloseButton";
            this.FormCloseButton.Size = new System.Drawing.Size(28, 21);
            this.FormCloseButton.TabIndex = 8;
            this.FormCloseButton.TabStop = false;
            this.FormCloseButton.UseVisualStyleBackColor = false;
            this.FormCloseButton.Click += new System.EventHandler(this.FormCloseButton_Click);
            this.FormCloseButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormCloseButton_MouseDown);
            this.FormCloseButton.MouseEnter += new System.EventHandler(this.FormCloseButton_MouseEnter);
            this.FormCloseButton.MouseLeave += new System.EventHandler(this.FormCloseButton_MouseLeave);
            this.FormCloseButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormCloseButton_MouseUp);
            // 
            // TabHideButton
            // 
            this.TabHideButton.BackColor = System.Drawing.Color.Transparent;
            this.TabHideButton.BackgroundImage = Resources.TabBtn_Select;
            this.TabHideButton.FlatAppearance.BorderSize = 0;
            this.TabHideButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.TabHideButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.TabHideButton.FlatStyle = FlatStyle.Flat;
            this.TabHideButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TabHideButton.ForeColor = System.Drawing.Color.FromArgb(58, 167, 207);
            this.TabHideButton.Location = new System.Drawing.Point(360, 32);
            this.TabHideButton.Name = "TabHideButton";
            this.TabHideButton.Size = new System.Drawing.Size(80, 25);
            this.TabHideButton.TabIndex = 14;
            this.TabHideButton.TabStop = false;
            this.TabHideButton.Text = "代理设置";
            this.TabHideButton.UseVisualStyleBackColor = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(25, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 15);
            this.label3.TabIndex = 5;
            this.label3.Text = "云存储系统设置";
            // 
            // UpdateLB
            // 
            this.UpdateLB.AutoSize = true;
            this.UpdateLB.BackColor = System.Drawing.Color.White;
            this.UpdateLB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.UpdateLB.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.UpdateLB.ForeColor = System.Drawing.Color.FromArgb(18, 149, 209);
            this.UpdateLB.Location = new System.Drawing.Point(154, 329);
            this.UpdateLB.Name = "UpdateLB";
            this.UpdateLB.Size = new System.Drawing.Size(55, 15);
            this.UpdateLB.TabIndex = 15;
            this.UpdateLB.Text = "检查更新";
            this.UpdateLB.Click += new System.EventHandler(this.UpdateLB_LinkClicked);
            this.UpdateLB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UpdateLB_MouseDown);
            this.UpdateLB.MouseUp += new System.Windows.Forms.MouseEventHandler(this.UpdateLB_MouseUp);
            // 
            // EvritraConfigureForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = Resources.EvritraSetting;
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(FormWidth, FormHeight);
            this.Controls.Add(this.AttachmentSetGB);
            this.Controls.Add(this.UpdateLB);
            this.Controls.Add(this.TabHideButton);
            this.Controls.Add(this.TabDaiLiButton);
            this.Controls.Add(this.TabFuWuQiButton);
            this.Controls.Add(this.TabAttachmentButton);
            this.Controls.Add(this.TabZhanghaoButton);
            this.Controls.Add(this.UserGroup);
            this.Controls.Add(this.logingroup);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.AccountGroup);
            this.Controls.Add(this.FuWuQiGB);
            this.Controls.Add(this.DaiLiGB);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.AdvancedSettingLine);
            this.Controls.Add(this.AdvancedSettingsLB);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.VersionLB);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CancleButton);
            this.Controls.Add(this.FormCloseButton);
            this.Controls.Add(this.SetButton);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EvritraConfigureForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "云存储系统";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.EvritraConfigureForm_MouseDown);
            this.UserGroup.ResumeLayout(false);
            this.UserGroup.PerformLayout();
            this.AccountGroup.ResumeLayout(false);
            this.AccountGroup.PerformLayout();
            this.logingroup.ResumeLayout(false);
            this.logingroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LoginPic)).EndInit();
            this.DaiLiGB.ResumeLayout(false);
            this.DaiLiGB.PerformLayout();
            this.FuWuQiGB.ResumeLayout(false);
            this.FuWuQiGB.PerformLayout();
            this.AttachmentSetGB.ResumeLayout(false);
            this.AttachmentSetGB.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
