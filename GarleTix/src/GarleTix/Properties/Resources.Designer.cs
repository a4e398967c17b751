namespace GarleTix.Properties
{
    /// <summary>
    /// 加载项的图片资源：上传列表中取消按钮的背景，与设置窗口的图片同在一个资源表（MelbeNex_2007.Properties.Resources）。
    /// </summary>
    internal class Resources
    {
        internal static System.Drawing.Bitmap ListViewCloseBtnBg_Hover
        {
            get { return (System.Drawing.Bitmap)MelbeNex_2007.Properties.Resources.ResourceManager.GetObject("ListViewCloseBtnBg_Hover"); }
        }

        internal static System.Drawing.Bitmap ListViewCloseBtnBg_Normal
        {
            get { return (System.Drawing.Bitmap)MelbeNex_2007.Properties.Resources.ResourceManager.GetObject("ListViewCloseBtnBg_Normal"); }
        }

        internal static System.Drawing.Bitmap ListViewCloseBtnBg_Press
        {
            get { return (System.Drawing.Bitmap)MelbeNex_2007.Properties.Resources.ResourceManager.GetObject("ListViewCloseBtnBg_Press"); }
        }
    }
}
