using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MelbeNex_2010.NetControls.Contols
{
    /// <summary>
    /// 带边框的输入框：一个无边框的 TextBox 放在可透明的容器里。文本每次改变（包括代码赋值）都调用
    /// TextExChange；IsPassWord 为 true 时输入显示为掩码。
    /// </summary>
    public class TextBoxEx : UserControl
    {
        public delegate void TextExChangedDelegate(object sender, EventArgs e);

        /// <summary>
        /// 文本改变时调用；设为 null 不再通知。
        /// </summary>
        public TextExChangedDelegate TextExChange;

        private readonly TextBox textBox = new TextBox();

        private bool isPassWord;

        public TextBoxEx()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            textBox.BorderStyle = BorderStyle.None;
            textBox.BackColor = Color.White;
            textBox.TextChanged += (sender, e) => TextExChange?.Invoke(this, e);
            textBox.Click += (sender, e) => OnClick(e);
            textBox.KeyDown += (sender, e) => OnKeyDown(e);
            textBox.KeyPress += (sender, e) => OnKeyPress(e);
            Controls.Add(textBox);
            Size = new Size(210, 24);
        }

        public bool IsPassWord
        {
            get { return isPassWord; }
            set
            {
                isPassWord = value;
                textBox.PasswordChar = value ? '*' : '\0';
            }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        protected override void OnEnter(EventArgs e)
        {
            textBox.Focus();
            base.OnEnter(e);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            textBox.SetBounds(4, Math.Max(0, (Height - textBox.Height) / 2), Math.Max(0, Width - 8), textBox.Height);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle box = new Rectangle(0, 0, Width - 1, Height - 1);
            e.Graphics.FillRectangle(Brushes.White, box);
            using (Pen pen = new Pen(Enabled ? Color.FromArgb(193, 200, 203) : Color.FromArgb(220, 220, 220)))
            {
                e.Graphics.DrawRectangle(pen, box);
            }
        }
    }
}
