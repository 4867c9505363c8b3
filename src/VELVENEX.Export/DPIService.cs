using System;
using System.Drawing;

namespace VELVENEX.Export
{
    /// <summary>
    /// The DPI of the user's screen, which the redaction drawers use to turn centimetres and text widths measured on the
    /// screen into PDF points.
    /// </summary>
    public static class DPIService
    {
        public static float GetUserDPI()
        {
            using (var graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                return graphics.DpiX;
            }
        }
    }
}
