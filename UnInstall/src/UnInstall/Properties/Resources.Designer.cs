// Strongly typed access to Properties/Resources.resx (the uninstaller's bitmaps and icon).
namespace UnInstall.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("UnInstall.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap btn3_Dwn => (System.Drawing.Bitmap)ResourceManager.GetObject("btn3_Dwn", resourceCulture);
        internal static System.Drawing.Bitmap btn3_Ent => (System.Drawing.Bitmap)ResourceManager.GetObject("btn3_Ent", resourceCulture);
        internal static System.Drawing.Bitmap btn3_Nor => (System.Drawing.Bitmap)ResourceManager.GetObject("btn3_Nor", resourceCulture);
        internal static System.Drawing.Bitmap btn4_Dwn => (System.Drawing.Bitmap)ResourceManager.GetObject("btn4_Dwn", resourceCulture);
        internal static System.Drawing.Bitmap btn4_Ent => (System.Drawing.Bitmap)ResourceManager.GetObject("btn4_Ent", resourceCulture);
        internal static System.Drawing.Bitmap btn4_Nor => (System.Drawing.Bitmap)ResourceManager.GetObject("btn4_Nor", resourceCulture);
        internal static System.Drawing.Bitmap chk_checked_ent => (System.Drawing.Bitmap)ResourceManager.GetObject("chk_checked_ent", resourceCulture);
        internal static System.Drawing.Bitmap chk_checked_nor => (System.Drawing.Bitmap)ResourceManager.GetObject("chk_checked_nor", resourceCulture);
        internal static System.Drawing.Bitmap chk_unchecked_ent => (System.Drawing.Bitmap)ResourceManager.GetObject("chk_unchecked_ent", resourceCulture);
        internal static System.Drawing.Bitmap chk_unchecked_nor => (System.Drawing.Bitmap)ResourceManager.GetObject("chk_unchecked_nor", resourceCulture);
        internal static System.Drawing.Bitmap Close2_Dwn => (System.Drawing.Bitmap)ResourceManager.GetObject("Close2_Dwn", resourceCulture);
        internal static System.Drawing.Bitmap Close2_Nor => (System.Drawing.Bitmap)ResourceManager.GetObject("Close2_Nor", resourceCulture);
        internal static System.Drawing.Bitmap Close_Ent => (System.Drawing.Bitmap)ResourceManager.GetObject("Close_Ent", resourceCulture);
        internal static System.Drawing.Bitmap UnInstallBack => (System.Drawing.Bitmap)ResourceManager.GetObject("UnInstallBack", resourceCulture);
        internal static System.Drawing.Icon UnInstall => (System.Drawing.Icon)ResourceManager.GetObject("UnInstall", resourceCulture);
    }
}
