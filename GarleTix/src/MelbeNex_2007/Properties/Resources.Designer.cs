namespace MelbeNex_2007.Properties
{
    /// <summary>
    /// 设置窗口的图片资源（Resources.resx）：按钮、页签、关闭按钮和窗体背景。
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
                    resourceMan = new global::System.Resources.ResourceManager("MelbeNex_2007.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap BtnBg76_27_Hover
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BtnBg76_27_Hover"); }
        }

        internal static System.Drawing.Bitmap BtnBg76_27_NoEnabled
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BtnBg76_27_NoEnabled"); }
        }

        internal static System.Drawing.Bitmap BtnBg76_27_Normal
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BtnBg76_27_Normal"); }
        }

        internal static System.Drawing.Bitmap BtnBg76_27_Press
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BtnBg76_27_Press"); }
        }

        internal static System.Drawing.Bitmap EvritraSetting
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("EvritraSetting"); }
        }

        internal static System.Drawing.Bitmap SettingClose_Hover
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("SettingClose_Hover"); }
        }

        internal static System.Drawing.Bitmap SettingClose_Normal
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("SettingClose_Normal"); }
        }

        internal static System.Drawing.Bitmap SettingClose_Press
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("SettingClose_Press"); }
        }

        internal static System.Drawing.Bitmap TabBtn_Hover
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TabBtn_Hover"); }
        }

        internal static System.Drawing.Bitmap TabBtn_Press
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TabBtn_Press"); }
        }

        internal static System.Drawing.Bitmap TabBtn_Select
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TabBtn_Select"); }
        }
    }
}
