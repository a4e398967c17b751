using System.Windows.Forms;

namespace MelbeNex_2010.NetControls.Contols
{
    /// <summary>
    /// 设置窗口的图片按钮；背景图由窗体按鼠标和可用状态切换。
    /// </summary>
    public class ButtonEx : Button
    {
    }
}
