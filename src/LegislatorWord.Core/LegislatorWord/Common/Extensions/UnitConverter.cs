/*
 * Converts lengths between screen pixels, typographic points, centimetres, EMUs and twips. Pixel
 * conversions use a DPI passed in directly or the horizontal DpiX of a Graphics.
 */
using CommonShared.Extensions;
using System;
using System.Drawing;

namespace LegislatorWord.Common.Extensions
{
    public static class UnitConverter
    {
        public static float ConvertPixelsToPoint(Graphics g, float pixels)
        {
            return ConvertPixelsToPoint(g.DpiX, pixels);
        }
        /// <summary>
        /// A point is 1/72 inch: at 96 DPI, 96 pixels are one inch, or 72 points. A dpi of 0 gives
        /// infinity or NaN, because float division does not throw.
        /// </summary>
        public static float ConvertPixelsToPoint(float dpi, float pixels)
        {
            return (pixels / dpi) * 72;
        }
        public static float ConvertPointToPixels(Graphics g, float points)
        {
            return ConvertPointToPixels(g.DpiX, points);
        }
        public static float ConvertPointToPixels(float dpi, float points)
        {
            return points * dpi / 72;
        }
        public static float ConvertPixelsToCentimeters(Graphics g, float pixels)
        {
            return ConvertPixelsToCentimeters(g.DpiX, pixels);
        }
        /// <summary>
        /// There are 2.54 centimetres per inch: at 96 DPI, 48 pixels are half an inch, or 1.27 cm.
        /// </summary>
        public static float ConvertPixelsToCentimeters(float dpi, float pixels)
        {
            return ((pixels / dpi) * 2.54f);
        }
        public static float ConvertCentimetersToPixels(Graphics g, float centimeters)
        {
            return ConvertCentimetersToPixels(g.DpiX, centimeters);
        }
        public static float ConvertCentimetersToPixels(float dpi, float centimeters)
        {
            return (centimeters / 2.54f) * dpi;
        }
        /// <summary>
        /// The conversion goes through pixels and back, so the dpi cancels out; 2.54 cm gives 72
        /// points at any non-zero dpi.
        /// </summary>
        public static float ConvertCentimetersToPoint(float dpi, float centimeters)
        {
            return UnitConverter.ConvertPixelsToPoint(dpi, UnitConverter.ConvertCentimetersToPixels(dpi, centimeters));
        }
        internal static float ConvertPointToCentimeters(float dpi, float point)
        {
            return UnitConverter.ConvertPixelsToCentimeters(dpi, UnitConverter.ConvertPointToPixels(dpi, point));
        }

        public static float ConvertToPoint(this int pixels, Graphics g)
        {
            return ConvertPixelsToPoint(g, pixels);
        }
        public static float ConvertToPoint(this int pixels, float dpi)
        {
            return ConvertPixelsToPoint(dpi, pixels);
        }
        /// <summary>
        /// 9525 EMUs per pixel assumes 96 pixels per inch (914400 EMUs per inch divided by 96).
        /// Above about 225,457 pixels the product exceeds int, and the decimal-to-int cast throws
        /// OverflowException.
        /// </summary>
        public static int ConvertPixelsToEmu(int pixels)
        {
            return (int)Math.Round((decimal)pixels * 9525);
        }
        public static int ConvertEmuToPixels(int emu)
        {
            // Rounds to the nearest pixel with decimal Math.Round, which sends midpoints to the
            // even neighbour.
            return emu != 0 ? (int)Math.Round(emu / (decimal)9525) : 0;
        }
        public static double ConvertTwipsToCentimeters(int twips)
        {
            // One twip is 1/1440 inch, about 0.001764 cm; 1440 twips give 2.54016, rounded to
            // 2.54.
            return Math.Round(twips * 0.001764F, 2);
        }
    }
}
