/*
 * Win32 scroll bar constants. SB_HORZ, SB_VERT and SB_BOTH name which bar a scroll bar call acts
 * on, and the rest are the request codes carried by WM_HSCROLL and WM_VSCROLL messages.
 */
namespace RalreRio.Win32.Const
{
    internal class SB
    {
        internal const int SB_HORZ = 0x0;
        internal const int SB_VERT = 0x1;

        internal const int SB_LINEUP = 0;
        /// <summary>
        /// The horizontal and vertical names share values, so one handler can treat both directions
        /// the same way.
        /// </summary>
        internal const int SB_LINELEFT = 0;
        internal const int SB_LINEDOWN = 1;
        internal const int SB_LINERIGHT = 1;
        internal const int SB_PAGEUP = 2;
        internal const int SB_PAGELEFT = 2;
        internal const int SB_PAGEDOWN = 3;
        internal const int SB_PAGERIGHT = 3;
        /// <summary>
        /// SB_BOTH is a bar selector, not a scroll request; its value equals SB_PAGEDOWN only by
        /// chance.
        /// </summary>
        internal const int SB_BOTH = 3;
        internal const int SB_THUMBPOSITION = 4;
        internal const int SB_THUMBTRACK = 5;
        internal const int SB_TOP = 6;
        internal const int SB_LEFT = 6;
        internal const int SB_BOTTOM = 7;
        internal const int SB_RIGHT = 7;
        internal const int SB_ENDSCROLL = 8;
    }
}
