/*
 * Replaces a control's clipping region with one built from a rounded-rectangle path, disposing the
 * control's previous region first.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RalreRio
{
    public static class RegionHelper
    {
        public static void CreateRegion(Control control, Rectangle bounds, int radius, RoundStyle roundStyle)
        {
            using (GraphicsPath path = GraphicsPathHelper.CreatePath(bounds, radius, roundStyle,true))
            {
                Region region = new Region(path);
                // Widening the path by the one-pixel white pen and joining it to the region makes
                // the region also cover the outline stroke, so edge pixels drawn on the path are
                // not clipped.
                path.Widen(Pens.White);
                region.Union(path);

                if (control.Region != null)
                {
                    control.Region.Dispose();
                }

                control.Region = region;
            }
        }

        public static void CreateRegion(Control control, Rectangle bounds)
        {
            CreateRegion(control, bounds, 0, RoundStyle.None);
        }
    }
}
