using System;

namespace UnInstall
{
    /// <summary>
    /// 分辨率(DPI)换算：FrmUnInstall 记录基础尺寸和当前尺寸，按倍数换算像素值。
    /// </summary>
    public static class CommonConfigure
    {
        public static double DPIXBase;
        public static double DPIYBase;
        public static double DPIX;
        public static double DPIY;

        public static int GetToDPIX(int value, double rate)
        {
            return (int)Math.Round(value * rate);
        }

        public static int GetToDPIY(int value, double rate)
        {
            return (int)Math.Round(value * rate);
        }
    }
}
