/*
 * Holds static references shared across the add-in. ThisAddIn is assigned by outside code. Ribbons
 * builds one ThisRibbonCollection on its first read and returns that same object afterwards. The
 * private constructor stops instances.
 */
namespace GarleTix
{
    /// <summary>
    /// 加载项的全局对象（VSTO 生成的 Globals）：ThisAddIn 由 ThisAddIn.Initialize 设置，Ribbons 首次读取时创建。
    /// </summary>
    internal sealed partial class Globals
    {
        private Globals()
        {
        }

        private static ThisRibbonCollection _ThisRibbonCollection;

        internal static ThisAddIn ThisAddIn { get; set; }

        internal static ThisRibbonCollection Ribbons
        {
            get
            {
                if (_ThisRibbonCollection == null)
                {
                    _ThisRibbonCollection = new ThisRibbonCollection();
                }
                return _ThisRibbonCollection;
            }
        }
    }
}
