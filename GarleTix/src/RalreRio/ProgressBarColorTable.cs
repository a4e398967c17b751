using System.Drawing;

namespace RalreRio
{
    /// <summary>
    /// ProgressBarEx 的颜色：底色、进度和边框。
    /// </summary>
    public class ProgressBarColorTable
    {
        public Color BackColor { get; set; } = Color.White;

        public Color BarColor { get; set; } = Color.FromArgb(18, 149, 209);

        public Color BorderColor { get; set; } = Color.FromArgb(193, 200, 203);
    }
}
