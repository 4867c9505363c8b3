using System;
using System.Drawing;

namespace Legislator.Win32
{
    /// <summary>
    /// Sizes of the backstage's own controls at the screen's DPI (96 DPI is 100%).
    /// </summary>
    public static class User32
    {
        private static float? dpi;

        private static float Dpi
        {
            get
            {
                if (!dpi.HasValue)
                {
                    try
                    {
                        using (var graphics = Graphics.FromHwnd(IntPtr.Zero))
                        {
                            dpi = graphics.DpiX;
                        }
                    }
                    catch
                    {
                        dpi = 96f;
                    }
                }
                return dpi.Value;
            }
        }

        /// <summary>
        /// A size in pixels at 96 DPI, scaled to the screen.
        /// </summary>
        public static int ScaleSize(int size)
        {
            return (int)Math.Round(size * Dpi / 96f);
        }

        /// <summary>
        /// The font at the size that looks the same once Windows Forms has scaled the form up to
        /// the screen's DPI.
        /// </summary>
        public static Font ScaleDownFontSize(Font font)
        {
            return new Font(font.FontFamily, font.Size * 96f / Dpi, font.Style, font.Unit);
        }
    }
}
