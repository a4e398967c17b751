using System;
using System.Windows.Forms;

namespace BralaRa.NetControls.Contols
{
    partial class ListViewItemEx
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox ImageBox;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label FileNameLB;
        private System.Windows.Forms.Label FileSizeLB;
        private ProgressBarEx ProgressBar;
        private System.Windows.Forms.Label SpeedLB;
        private System.Windows.Forms.Panel BottomLine;
        private System.Windows.Forms.Button CancleBtn;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListViewItemEx));
            RalreRio.ProgressBarColorTable progressBarColorTable1 = new RalreRio.ProgressBarColorTable();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.FileNameLB = new System.Windows.Forms.Label();
            this.FileSizeLB = new System.Windows.Forms.Label();
            this.SpeedLB = new System.Windows.Forms.Label();
            this.ImageBox = new System.Windows.Forms.PictureBox();
            this.BottomLine = new System.Windows.Forms.Panel();
            this.CancleBtn = new ButtonEx();
            this.ProgressBar = new ProgressBarEx();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ImageBox)).BeginInit();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.FileNameLB);
            this.flowLayoutPanel1.Controls.Add(this.FileSizeLB);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(55, 4);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(277, 22);
            this.flowLayoutPanel1.TabIndex = 1;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // FileNameLB
            // 
            this.FileNameLB.AutoEllipsis = true;
            this.FileNameLB.AutoSize = true;
            this.FileNameLB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FileNameLB.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FileNameLB.Location = new System.Drawing.Point(0, 0);
            this.FileNameLB.Margin = new System.Windows.Forms.Padding(0);
            this.FileNameLB.MaximumSize = new System.Drawing.Size(180, 22);
            this.FileNameLB.MinimumSize = new System.Drawing.Size(100, 22);
            this.FileNameLB.Name = "FileNameLB";
            this.FileNameLB.Size = new System.Drawing.Size(177, 22);
            this.FileNameLB.TabIndex = 1;
            this.FileNameLB.Text = "(50.63MB)sfsdfsdfsdfsdfsdfsdfsd";
            this.FileNameLB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FileSizeLB
            // 
            this.FileSizeLB.AutoEllipsis = true;
            this.FileSizeLB.AutoSize = true;
            this.FileSizeLB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FileSizeLB.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FileSizeLB.Location = new System.Drawing.Point(177, 0);
            this.FileSizeLB.Margin = new System.Windows.Forms.Padding(0);
            this.FileSizeLB.MaximumSize = new System.Drawing.Size(100, 22);
            this.FileSizeLB.MinimumSize = new System.Drawing.Size(100, 22);
            this.FileSizeLB.Name = "FileSizeLB";
            this.FileSizeLB.Size = new System.Drawing.Size(100, 22);
            this.FileSizeLB.TabIndex = 2;
            this.FileSizeLB.Text = "(50.63MB)";
            this.FileSizeLB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SpeedLB
            // 
            this.SpeedLB.AutoEllipsis = true;
            this.SpeedLB.AutoSize = true;
            this.SpeedLB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SpeedLB.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.SpeedLB.Location = new System.Drawing.Point(204, 27);
            this.SpeedLB.Margin = new System.Windows.Forms.Padding(0);
            this.SpeedLB.MaximumSize = new System.Drawing.Size(180, 22);
            this.SpeedLB.MinimumSize = new System.Drawing.Size(100, 22);
            this.SpeedLB.Name = "SpeedLB";
            this.SpeedLB.Size = new System.Drawing.Size(109, 22);
            this.SpeedLB.TabIndex = 1;
            this.SpeedLB.Text = "17.20M/s    00:00:01";
            this.SpeedLB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ImageBox
            // 
            this.ImageBox.Location = new System.Drawing.Point(1, 1);
            this.ImageBox.Name = "ImageBox";
            this.ImageBox.Size = new System.Drawing.Size(53, 53);
            this.ImageBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.ImageBox.TabIndex = 0;
            this.ImageBox.TabStop = false;
            // 
            // BottomLine
            // 
            this.BottomLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(203)))));
            this.BottomLine.Location = new System.Drawing.Point(0, 54);
            this.BottomLine.Name = "BottomLine";
            this.BottomLine.Size = new System.Drawing.Size(475, 1);
            this.BottomLine.TabIndex = 10;
            // 
            // CancleBtn
            // 
            this.CancleBtn.BackColor = System.Drawing.Color.Transparent;
            this.CancleBtn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CancleBtn.BackgroundImage")));
            this.CancleBtn.FlatAppearance.BorderSize = 0;
            this.CancleBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.CancleBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.CancleBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CancleBtn.Location = new System.Drawing.Point(424, 16);
            this.CancleBtn.Name = "CancleBtn";
            this.CancleBtn.Size = new System.Drawing.Size(21, 21);
            this.CancleBtn.TabIndex = 13;
            this.CancleBtn.TabStop = false;
            this.CancleBtn.UseVisualStyleBackColor = false;
            this.CancleBtn.Click += new System.EventHandler(this.CancleBtn_Click);
            this.CancleBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CancleBtn_MouseDown);
            this.CancleBtn.MouseEnter += new System.EventHandler(this.CancleBtn_MouseEnter);
            this.CancleBtn.MouseLeave += new System.EventHandler(this.CancleBtn_MouseLeave);
            this.CancleBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CancleBtn_MouseUp);
            // 
            // ProgressBar
            // 
            this.ProgressBar.ColorTable = progressBarColorTable1;
            this.ProgressBar.Location = new System.Drawing.Point(56, 34);
            this.ProgressBar.Name = "ProgressBar";
            this.ProgressBar.Size = new System.Drawing.Size(135, 10);
            this.ProgressBar.TabIndex = 2;
            // 
            // ListViewItemEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.CancleBtn);
            this.Controls.Add(this.BottomLine);
            this.Controls.Add(this.SpeedLB);
            this.Controls.Add(this.ProgressBar);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.ImageBox);
            this.Name = "ListViewItemEx";
            this.Size = new System.Drawing.Size(475, 55);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ImageBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
