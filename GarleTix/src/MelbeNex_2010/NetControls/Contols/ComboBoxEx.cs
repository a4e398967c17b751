using System.Drawing;
using System.Windows.Forms;

namespace MelbeNex_2010.NetControls.Contols
{
    /// <summary>
    /// 下拉框，带设计器设置的箭头、底色和边框颜色。
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        public Color ArrowColor { get; set; } = Color.FromArgb(96, 96, 96);

        public Color BaseColor { get; set; } = Color.White;

        public Color BorderColor { get; set; } = Color.FromArgb(193, 200, 203);
    }
}
