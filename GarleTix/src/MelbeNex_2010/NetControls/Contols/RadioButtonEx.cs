using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MelbeNex_2010.NetControls.Contols
{
    /// <summary>
    /// 单选按钮：圆圈边线为 BorderBaseColor，选中时圆心以 BaseColor 填充。
    /// </summary>
    public class RadioButtonEx : RadioButton
    {
        public Color BaseColor { get; set; } = Color.FromArgb(84, 167, 43);

        public Color BorderBaseColor { get; set; } = Color.FromArgb(133, 133, 133);

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle circle = new Rectangle(0, (ClientSize.Height - 13) / 2, 12, 12);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.FillEllipse(Brushes.White, circle);
            using (Pen pen = new Pen(Enabled ? BorderBaseColor : Color.FromArgb(200, 200, 200)))
            {
                e.Graphics.DrawEllipse(pen, circle);
            }
            if (Checked)
            {
                using (Brush dot = new SolidBrush(Enabled ? BaseColor : Color.FromArgb(200, 200, 200)))
                {
                    e.Graphics.FillEllipse(dot, circle.X + 3, circle.Y + 3, 7, 7);
                }
            }
        }
    }
}
