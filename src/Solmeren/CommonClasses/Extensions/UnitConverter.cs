using System.Drawing;

namespace Solmeren.CommonClasses.Extensions
{
    /// <summary>
    /// Points are 1/72 inch and an inch is 2.54 cm. For example, 96 px at 96 dpi gives 72 pt, or
    /// 2.54 cm. A dpi of zero gives infinity or NaN.
    /// </summary>
    public static class UnitConverter
    {
        public static float ConvertPixelsToPoint(Graphics g, float pixels)
        {
            // Only the horizontal DPI is used, even for vertical measurements.
            return UnitConverter.ConvertPixelsToPoint(g.DpiX, pixels);
        }

        public static float ConvertPixelsToPoint(float dpi, float pixels)
        {
            return (pixels / dpi) * 72f;
        }

        public static float ConvertPointToPixels(Graphics g, float points)
        {
            return UnitConverter.ConvertPointToPixels(g.DpiX, points);
        }

        public static float ConvertPointToPixels(float dpi, float points)
        {
            return (points * dpi / 72f);
        }

        public static float ConvertPixelsToCentimeters(Graphics g, float pixels)
        {
            return UnitConverter.ConvertPixelsToCentimeters(g.DpiX, pixels);
        }

        public static float ConvertPixelsToCentimeters(float dpi, float pixels)
        {
            return (pixels / dpi) * 2.54f;
        }

        public static float ConvertCentimetersToPixels(Graphics g, float centimeters)
        {
            return UnitConverter.ConvertCentimetersToPixels(g.DpiX, centimeters);
        }

        public static float ConvertCentimetersToPixels(float dpi, float centimeters)
        {
            return (centimeters / 2.54f) * dpi;
        }

        /// <summary>
        /// Converts the centimeter to a mill meter.
        /// </summary>
        /// <param name="value">The value of centimeters to convert.</param>
        /// <returns>Value converted to millimeters.</returns>
        public static float ConvertCentimeterToMilimeters(double value)
        {
            int mmPerCm = 10;
            double convertedValue = value * mmPerCm;
            return (float)convertedValue;
        }

        public static float ConvertCentimetersToPoint(float dpi, float centimeters)
        {
            // For example, 2.54 cm gives 72 pt at any dpi, because the dpi cancels out.
            return UnitConverter.ConvertPixelsToPoint(dpi, UnitConverter.ConvertCentimetersToPixels(dpi, centimeters));
        }

        internal static float ConvertPointToCentimeters(float dpi, float point)
        {
            return ConvertPixelsToCentimeters(dpi, ConvertPointToPixels(dpi, point));
        }

        /// <summary>
        /// Converts pixels to points.
        /// </summary>
        /// <param name="pixels">number of pixels to convert</param>
        /// <param name="g">graphics object, needed for Dpi values</param>
        /// <returns>value in points</returns>
        public static float ConvertToPoint(this int pixels, Graphics g)
        {
            return UnitConverter.ConvertPixelsToPoint(g, pixels);
        }

        /// <summary>
        /// Converts pixels to points.
        /// </summary>
        /// <param name="pixels">number of pixels to convert</param>
        /// <param name="dpi">dpi value</param>
        /// <returns>value in points</returns>
        public static float ConvertToPoint(this int pixels, float dpi)
        {
            return UnitConverter.ConvertPixelsToPoint(dpi, pixels);
        }
    }
}
