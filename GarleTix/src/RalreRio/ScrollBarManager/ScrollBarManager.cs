using System;
using System.Windows.Forms;
using RalreRio.Win32.Const;

namespace RalreRio.ScrollBarManager
{
    /// <summary>
    /// Keeps the native scroll bar(s) of a scrollable control hidden, so the owner can show its own
    /// bar instead. bar is SB_HORZ (0), SB_VERT (1) or SB_BOTH (3). Dispose stops it.
    /// </summary>
    public class ScrollBarManager : IDisposable
    {
        private readonly ScrollableControl control;

        private readonly int bar;

        public ScrollBarManager(Control control, int bar)
        {
            this.control = control as ScrollableControl;
            this.bar = bar;
            if (this.control != null)
            {
                this.control.Layout += Control_Layout;
                HideBars();
            }
        }

        private void Control_Layout(object sender, LayoutEventArgs e)
        {
            HideBars();
        }

        private void HideBars()
        {
            if (bar == SB.SB_HORZ || bar == SB.SB_BOTH)
            {
                control.HorizontalScroll.Visible = false;
            }
            if (bar == SB.SB_VERT || bar == SB.SB_BOTH)
            {
                control.VerticalScroll.Visible = false;
            }
        }

        public void Dispose()
        {
            if (control != null)
            {
                control.Layout -= Control_Layout;
            }
        }
    }
}
