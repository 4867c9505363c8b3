/*
 * Builds color gradients from HTML color strings for tracking changes and maps colors back to
 * their range. Fields of the TrackingChangesColorsRange enum carry this attribute with start and
 * end colors. GetColor expands those colors into at most COUNT shades and picks one by change
 * number. GetTrackingChangesColorsRange rebuilds each range's gradient to find the range that
 * holds a given color. Both directions rely on RgbLinearInterpolate returning the same list for
 * the same inputs. HsvToRgb and GetRgb are not used by the gradient code.
 */
using CommonShared.Enumerations;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace CommonShared.Attributes
{
    [AttributeUsage(AttributeTargets.Enum | AttributeTargets.Field)]
    public class TrackingChangesColorNameAttribute : Attribute
    {
        /// <summary>
        /// This is the step count for every gradient here. Once duplicates are dropped a gradient
        /// may hold fewer colors, which is why GetColor clamps the index.
        /// </summary>
        public const int COUNT = 50;

        public string StartColor { get; set; }
        public string EndColor { get; set; }
        public string PolishName { get; set; }

        public TrackingChangesColorNameAttribute() { }

        public TrackingChangesColorNameAttribute(string startColor, string endColor, string polishName) : this()
        {
            StartColor = startColor;
            EndColor = endColor;
            PolishName = polishName;
        }

        /// <summary>
        /// Both strings are parsed on every call, so a string that ColorTranslator cannot read
        /// throws here. Example: equal start and end give a one-color list, so every change number
        /// from 0 up returns that color.
        /// </summary>
        public Color GetColor(int changeNumber)
        {
            var start = ColorTranslator.FromHtml(StartColor);
            var end = ColorTranslator.FromHtml(EndColor);

            var colors = TrackingChangesColorNameAttributeExtensions.RgbLinearInterpolate(start, end, TrackingChangesColorNameAttribute.COUNT);
            // color jest ograniczony (jeżeli trwają nadposowe zmiany)
            // możliwe jest pobranie kolejnego koloru
            if (changeNumber > colors.Count - 1)
                changeNumber = colors.Count - 1;

            // A negative number throws here.
            return colors[changeNumber];
        }
    }

    public static class TrackingChangesColorNameAttributeExtensions
    {
        /// <summary>
        /// Colors are compared through ToArgb because Color equality also tells a named color apart
        /// from the same value built with FromArgb. The method returns the first range, in enum
        /// order, whose gradient contains the color, or null.
        /// </summary>
        public static TrackingChangesColorsRange? GetTrackingChangesColorsRange(this Color color)
        {
            foreach (TrackingChangesColorsRange iter in Enum.GetValues(typeof(TrackingChangesColorsRange)))
            {
                var attr = iter.GetTrackingChangesColorNameAttribute();

                var count = TrackingChangesColorNameAttributeExtensions.RgbLinearInterpolate(
                                    ColorTranslator.FromHtml(attr.StartColor),
                                    ColorTranslator.FromHtml(attr.EndColor),
                                    TrackingChangesColorNameAttribute.COUNT).Where(x => x.ToArgb() == color.ToArgb()).Count();
                if (count > 0)
                {
                    return iter;
                }
            }

            return null;
        }

        // Bierze zakres i zwraca odpowiedni element z dostepnych kolorow
        public static TrackingChangesColorNameAttribute GetTrackingChangesColorNameAttribute(this TrackingChangesColorsRange e)
        {
            try
            {
                // An undefined or combined enum value has no field of that name, so GetField
                // yields null and the catch turns the failure into a null result.
                TrackingChangesColorNameAttribute[] attr = (TrackingChangesColorNameAttribute[])e.GetType().GetField(e.ToString()).GetCustomAttributes(typeof(TrackingChangesColorNameAttribute), false);
                return attr.Length > 0 ? attr[0] : null;
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Example: opaque black to opaque red with colorCount 3 gives factors 0, 0.5 and 1, so R
        /// is 0, then 127 (127.5 truncated by the byte cast), then 255. A colorCount of 0 or less
        /// returns an empty list.
        /// </summary>
        public static List<Color> RgbLinearInterpolate(Color start, Color end, int colorCount)
        {
            List<Color> colors = new List<Color>();

            for (int i = 0; i < colorCount; i++)
            {
                double factor = (double)i / (colorCount - 1);
                double invfctr = 1.0f - factor;
                double A, R, G, B;
                A = invfctr * start.A + factor * end.A;
                R = invfctr * start.R + factor * end.R;
                G = invfctr * start.G + factor * end.G;
                B = invfctr * start.B + factor * end.B;

                Color color = Color.FromArgb((byte)A, (byte)R, (byte)G, (byte)B);

                if (colors.Where(x => x.ToArgb() == color.ToArgb()).Count() == 0)
                {
                    colors.Add(color);
                }
            }

            return colors;
        }

        public static List<Color> RgbLinearInterpolate(Color start, Color middle, Color end,int colorCount)
        {
            if(colorCount%2 == 0)
                throw new ArgumentException("colorCount should be and odd number. Currently it is: "+colorCount);

            var result = new List<Color>();

            if(colorCount == 0)
                return result;

            // Example: colorCount 5 gives 3 steps per half. The first half drops its last entry,
            // the middle color, so the middle appears once and up to 5 colors result.
            var factorOfChange = (colorCount +1)/2;

            List<Color> firstList = RgbLinearInterpolate(start, middle, factorOfChange);
            if(firstList.Count > 0)
                firstList.RemoveAt(firstList.Count-1);

            result.AddRange(firstList);

            List<Color> secondList = RgbLinearInterpolate(middle, end, factorOfChange);
            result.AddRange(secondList);

            return result;
        }

        public static Color HsvToRgb(double h, double s, double v)
        {
            // h is in degrees and picks one of six 60-degree sectors, while s and v are read on a
            // 0 to 1 scale. Example: h 120, s 1, v 1 gives sector 2 with f, p and t all 0, so
            // GetRgb(0, 1, 0) yields opaque green. A negative h makes the modulo negative and
            // falls to the default, black.
            int hi = (int)Math.Floor(h / 60.0) % 6;
            double f = h / 60.0 - Math.Floor(h / 60.0);
            double p = v * (1.0 - s);
            double q = v * (1.0 - f * s);
            double t = v * (1.0 - (1.0 - f) * s);

            switch (hi)
            {
                case 0: return GetRgb(v, t, p);
                case 1: return GetRgb(q, v, p);
                case 2: return GetRgb(p, v, t);
                case 3: return GetRgb(p, q, v);
                case 4: return GetRgb(t, p, v);
                case 5: return GetRgb(v, p, q);
                default: return Color.FromArgb(255, 0, 0, 0);
            }
        }
        public static Color GetRgb(double r, double g, double b)
        {
            // Each channel is scaled from 0..1 to 0..255 and truncated, so 0.5 becomes 127.
            return Color.FromArgb(255, (byte)(r * 255), (byte)(g * 255), (byte)(b * 255));
        }

    }
}
