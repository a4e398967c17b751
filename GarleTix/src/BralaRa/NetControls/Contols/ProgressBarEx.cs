namespace BralaRa.NetControls.Contols
{
    /// <summary>
    /// 上传列表项的进度条，同设置窗口的 ProgressBarEx（按 ColorTable 自绘）。
    /// </summary>
    public class ProgressBarEx : MelbeNex_2010.NetControls.Contols.ProgressBarEx
    {
    }
}
