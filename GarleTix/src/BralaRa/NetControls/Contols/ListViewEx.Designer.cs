namespace BralaRa.NetControls.Contols
{
    partial class ListViewEx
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.TopLine = new System.Windows.Forms.Panel();
            this.LeftLine = new System.Windows.Forms.Panel();
            this.BottomLine = new System.Windows.Forms.Panel();
            this.RightLine = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 88);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(475, 308);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Location = new System.Drawing.Point(458, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 308);
            this.vScrollBar1.TabIndex = 0;
            this.vScrollBar1.Visible = false;
            this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
            // 
            // TopLine
            // 
            this.TopLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(203)))));
            this.TopLine.Location = new System.Drawing.Point(1, 0);
            this.TopLine.Margin = new System.Windows.Forms.Padding(0);
            this.TopLine.Name = "TopLine";
            this.TopLine.Size = new System.Drawing.Size(474, 1);
            this.TopLine.TabIndex = 1;
            // 
            // LeftLine
            // 
            this.LeftLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(203)))));
            this.LeftLine.Location = new System.Drawing.Point(0, 1);
            this.LeftLine.Name = "LeftLine";
            this.LeftLine.Size = new System.Drawing.Size(1, 306);
            this.LeftLine.TabIndex = 2;
            // 
            // BottomLine
            // 
            this.BottomLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(203)))));
            this.BottomLine.Location = new System.Drawing.Point(1, 307);
            this.BottomLine.Name = "BottomLine";
            this.BottomLine.Size = new System.Drawing.Size(474, 1);
            this.BottomLine.TabIndex = 3;
            // 
            // RightLine
            // 
            this.RightLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(203)))));
            this.RightLine.Location = new System.Drawing.Point(474, 0);
            this.RightLine.Margin = new System.Windows.Forms.Padding(0);
            this.RightLine.Name = "RightLine";
            this.RightLine.Size = new System.Drawing.Size(1, 309);
            this.RightLine.TabIndex = 4;
            // 
            // ListViewEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.Controls.Add(this.RightLine);
            this.Controls.Add(this.BottomLine);
            this.Controls.Add(this.LeftLine);
            this.Controls.Add(this.TopLine);
            this.Controls.Add(this.vScrollBar1);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "ListViewEx";
            this.Size = new System.Drawing.Size(475, 308);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.VScrollBar vScrollBar1;
        private System.Windows.Forms.Panel TopLine;
        private System.Windows.Forms.Panel LeftLine;
        private System.Windows.Forms.Panel BottomLine;
        private System.Windows.Forms.Panel RightLine;
    }
}
