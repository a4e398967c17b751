using System.Drawing;

namespace MelbeNex_2010.NetControls.Contols
{
    /// <summary>
    /// 代理设置用的窄输入框（宽 125），其余同 TextBoxEx（TextBoxEx_125.TextExChangedDelegate 即其委托）。
    /// </summary>
    public class TextBoxEx_125 : TextBoxEx
    {
        public TextBoxEx_125()
        {
            Size = new Size(125, 24);
        }
    }
}
