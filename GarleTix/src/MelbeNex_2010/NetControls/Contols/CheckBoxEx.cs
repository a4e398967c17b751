using System.Drawing;
using System.Windows.Forms;

namespace MelbeNex_2010.NetControls.Contols
{
    /// <summary>
    /// 复选框：方框边线为 BorderBaseColor，选中时以 BaseColor 填充并画白色对勾。
    /// </summary>
    public class CheckBoxEx : CheckBox
    {
        public Color BaseColor { get; set; } = Color.FromArgb(62, 159, 11);

        public Color BorderBaseColor { get; set; } = Color.FromArgb(133, 133, 133);

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle box = new Rectangle(0, (ClientSize.Height - 13) / 2, 12, 12);
            Color border = Enabled ? BorderBaseColor : Color.FromArgb(200, 200, 200);
            using (Brush back = new SolidBrush(Checked ? (Enabled ? BaseColor : border) : Color.White))
            using (Pen pen = new Pen(Checked ? (Enabled ? BaseColor : border) : border))
            {
                e.Graphics.FillRectangle(back, box);
                e.Graphics.DrawRectangle(pen, box);
            }
            if (Checked)
            {
                using (Pen tick = new Pen(Color.White, 2))
                {
                    e.Graphics.DrawLines(tick, new[] { new Point(box.X + 3, box.Y + 6), new Point(box.X + 5, box.Y + 9), new Point(box.X + 9, box.Y + 3) });
                }
            }
        }
    }
}
