namespace BralaRa.NetControls.Contols
{
    /// <summary>
    /// 上传列表项的图片按钮，同设置窗口的 ButtonEx。
    /// </summary>
    public class ButtonEx : MelbeNex_2010.NetControls.Contols.ButtonEx
    {
    }
}
