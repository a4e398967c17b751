namespace GarleTix.Properties
{
    /// <summary>
    /// 加载项的图片资源（Resources.resx）：上传列表中取消按钮的背景。
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("GarleTix.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap ListViewCloseBtnBg_Hover
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ListViewCloseBtnBg_Hover"); }
        }

        internal static System.Drawing.Bitmap ListViewCloseBtnBg_Normal
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ListViewCloseBtnBg_Normal"); }
        }

        internal static System.Drawing.Bitmap ListViewCloseBtnBg_Press
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ListViewCloseBtnBg_Press"); }
        }
    }
}
