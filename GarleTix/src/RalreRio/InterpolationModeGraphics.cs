/*
 * Temporarily switches a Graphics object's interpolation mode, defaulting to high-quality bicubic,
 * and restores the previous mode on Dispose, so wrapping drawing code in a using block limits the
 * change to that block.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace RalreRio
{
    public class InterpolationModeGraphics : IDisposable
    {
        private InterpolationMode _oldMode;

        private Graphics _graphics;

        public InterpolationModeGraphics(Graphics graphics)
            : this(graphics, InterpolationMode.HighQualityBicubic)
        {
        }

        public InterpolationModeGraphics(Graphics graphics, InterpolationMode newMode)
        {
            _graphics = graphics;
            _oldMode = graphics.InterpolationMode;

            graphics.InterpolationMode = newMode;
        }

        public void Dispose()
        {
            _graphics.InterpolationMode = _oldMode;
        }
    }
}
