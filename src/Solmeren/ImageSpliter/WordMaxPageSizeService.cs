/*
 * Converts centimetres to pixels as cm / 2.54 × dpi. The horizontal DPI of the Graphics is used
 * for both width and height. For example, 21 cm at 96 dpi is 793.7, which truncates to 793 px.
 */
using System.Drawing;
namespace Solmeren.ImageSpliter
{
    public static class WordMaxPageSizeService
    {
        public static float CentimetersToPixels(Graphics g, float centimeters)
        {
            return CentimetersToPixels(g.DpiX, centimeters);
        }

        public static float CentimetersToPixels(float dpi, float centimeters)
        {
            var inch = 2.54f;
            return (centimeters / inch) * dpi;
        }



        public static Size ConvertPageCentimeterSizeToMaxPixels(
           float widthinCm, float heightCm, Graphics g)
        {
            float maxWidth = CentimetersToPixels(g, widthinCm);
            float maxHeight = CentimetersToPixels(g, heightCm);
            return new Size((int)maxWidth, (int)maxHeight);
        }

    }
}
