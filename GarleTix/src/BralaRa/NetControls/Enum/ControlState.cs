/*
 * Names four internal control states, numbered from zero upward.
 */
using System;

namespace BralaRa.NetControls.Enum
{
    #region ControlState
    enum ControlState
    {
        /// <summary>
        /// Zero, so a default ControlState is Normal.
        /// </summary>
        Normal = 0,
        Hover = 1,
        Pressed = 2,
        Focused = 3,
    }
    #endregion
}
