namespace UnInstall
{
    partial class FrmUnInstall
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUnInstall));
            this.lblMainTitle = new System.Windows.Forms.Label();
            this.lblClose = new System.Windows.Forms.Label();
            this.lblDeleteConfig = new System.Windows.Forms.Label();
            this.lblTag = new System.Windows.Forms.Label();
            this.lblLoadingBack = new System.Windows.Forms.Label();
            this.lblLoadingTxt = new System.Windows.Forms.Label();
            this.lblOK = new System.Windows.Forms.Label();
            this.lblMark = new System.Windows.Forms.Label();
            this.lblLoadingDoing = new System.Windows.Forms.Label();
            this.lblCancel = new System.Windows.Forms.Label();
            this.lblSuccess = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblMainTitle
            // 
            resources.ApplyResources(this.lblMainTitle, "lblMainTitle");
            this.lblMainTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblMainTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.lblMainTitle.Name = "lblMainTitle";
            this.lblMainTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FrmMain_MouseDown);
            // 
            // lblClose
            // 
            resources.ApplyResources(this.lblClose, "lblClose");
            this.lblClose.BackColor = System.Drawing.Color.Transparent;
            this.lblClose.ForeColor = System.Drawing.Color.LightGray;
            this.lblClose.Image = global::UnInstall.Properties.Resources.Close2_Nor;
            this.lblClose.Name = "lblClose";
            this.lblClose.Click += new System.EventHandler(this.lblClose_Click);
            this.lblClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblClose_MouseDown);
            this.lblClose.MouseEnter += new System.EventHandler(this.lblClose_MouseEnter);
            this.lblClose.MouseLeave += new System.EventHandler(this.lblClose_MouseLeave);
            this.lblClose.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblClose_MouseUp);
            // 
            // lblDeleteConfig
            // 
            resources.ApplyResources(this.lblDeleteConfig, "lblDeleteConfig");
            this.lblDeleteConfig.BackColor = System.Drawing.Color.Transparent;
            this.lblDeleteConfig.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDeleteConfig.Image = global::UnInstall.Properties.Resources.chk_unchecked_nor;
            this.lblDeleteConfig.Name = "lblDeleteConfig";
            this.lblDeleteConfig.Tag = "";
            this.lblDeleteConfig.Click += new System.EventHandler(this.lblDeleteConfig_Click);
            this.lblDeleteConfig.MouseEnter += new System.EventHandler(this.lblDeleteConfig_MouseEnter);
            this.lblDeleteConfig.MouseLeave += new System.EventHandler(this.lblDeleteConfig_MouseLeave);
            // 
            // lblTag
            // 
            resources.ApplyResources(this.lblTag, "lblTag");
            this.lblTag.BackColor = System.Drawing.Color.Transparent;
            this.lblTag.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTag.Name = "lblTag";
            this.lblTag.Tag = "";
            this.lblTag.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FrmMain_MouseDown);
            // 
            // lblLoadingBack
            // 
            resources.ApplyResources(this.lblLoadingBack, "lblLoadingBack");
            this.lblLoadingBack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(226)))), ((int)(((byte)(226)))));
            this.lblLoadingBack.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblLoadingBack.Name = "lblLoadingBack";
            this.lblLoadingBack.Tag = "";
            // 
            // lblLoadingTxt
            // 
            resources.ApplyResources(this.lblLoadingTxt, "lblLoadingTxt");
            this.lblLoadingTxt.BackColor = System.Drawing.Color.Transparent;
            this.lblLoadingTxt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblLoadingTxt.Name = "lblLoadingTxt";
            this.lblLoadingTxt.Tag = "";
            // 
            // lblOK
            // 
            resources.ApplyResources(this.lblOK, "lblOK");
            this.lblOK.BackColor = System.Drawing.Color.Transparent;
            this.lblOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.lblOK.Image = global::UnInstall.Properties.Resources.btn3_Nor;
            this.lblOK.Name = "lblOK";
            this.lblOK.Tag = "";
            this.lblOK.Click += new System.EventHandler(this.lblOK_Click);
            this.lblOK.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblOK_MouseDown);
            this.lblOK.MouseEnter += new System.EventHandler(this.lblOK_MouseEnter);
            this.lblOK.MouseLeave += new System.EventHandler(this.lblOK_MouseLeave);
            this.lblOK.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblOK_MouseUp);
            // 
            // lblMark
            // 
            resources.ApplyResources(this.lblMark, "lblMark");
            this.lblMark.BackColor = System.Drawing.Color.Transparent;
            this.lblMark.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMark.Name = "lblMark";
            this.lblMark.Tag = "";
            // 
            // lblLoadingDoing
            // 
            resources.ApplyResources(this.lblLoadingDoing, "lblLoadingDoing");
            this.lblLoadingDoing.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(27)))), ((int)(((byte)(27)))));
            this.lblLoadingDoing.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblLoadingDoing.Name = "lblLoadingDoing";
            this.lblLoadingDoing.Tag = "";
            // 
            // lblCancel
            // 
            resources.ApplyResources(this.lblCancel, "lblCancel");
            this.lblCancel.BackColor = System.Drawing.Color.Transparent;
            this.lblCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.lblCancel.Image = global::UnInstall.Properties.Resources.btn4_Nor;
            this.lblCancel.Name = "lblCancel";
            this.lblCancel.Tag = "";
            this.lblCancel.Click += new System.EventHandler(this.lblCancel_Click);
            this.lblCancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblCancel_MouseDown);
            this.lblCancel.MouseEnter += new System.EventHandler(this.lblCancel_MouseEnter);
            this.lblCancel.MouseLeave += new System.EventHandler(this.lblCancel_MouseLeave);
            this.lblCancel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblCancel_MouseUp);
            // 
            // lblSuccess
            // 
            resources.ApplyResources(this.lblSuccess, "lblSuccess");
            this.lblSuccess.BackColor = System.Drawing.Color.Transparent;
            this.lblSuccess.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSuccess.Name = "lblSuccess";
            this.lblSuccess.Tag = "";
            // 
            // FrmUnInstall
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::UnInstall.Properties.Resources.UnInstallBack;
            this.ControlBox = false;
            this.Controls.Add(this.lblCancel);
            this.Controls.Add(this.lblOK);
            this.Controls.Add(this.lblLoadingDoing);
            this.Controls.Add(this.lblLoadingBack);
            this.Controls.Add(this.lblMark);
            this.Controls.Add(this.lblLoadingTxt);
            this.Controls.Add(this.lblTag);
            this.Controls.Add(this.lblDeleteConfig);
            this.Controls.Add(this.lblClose);
            this.Controls.Add(this.lblMainTitle);
            this.Controls.Add(this.lblSuccess);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmUnInstall";
            this.Opacity = 0D;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FrmMain_MouseDown);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblMainTitle;
        private System.Windows.Forms.Label lblClose;
        private System.Windows.Forms.Label lblDeleteConfig;
        private System.Windows.Forms.Label lblTag;
        private System.Windows.Forms.Label lblLoadingBack;
        private System.Windows.Forms.Label lblLoadingTxt;
        private System.Windows.Forms.Label lblOK;
        private System.Windows.Forms.Label lblMark;
        private System.Windows.Forms.Label lblLoadingDoing;
        private System.Windows.Forms.Label lblCancel;
        private System.Windows.Forms.Label lblSuccess;
    }
}
