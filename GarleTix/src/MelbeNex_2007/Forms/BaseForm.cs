using System.Windows.Forms;

namespace MelbeNex_2007.Forms
{
    /// <summary>
    /// 插件窗体的基类；设置窗口等窗体由它派生。
    /// </summary>
    public class BaseForm : Form
    {
    }
}
