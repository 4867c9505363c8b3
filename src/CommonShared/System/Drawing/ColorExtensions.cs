/*
 * Extension helpers for System.Drawing.Color: equality tests, flags that combine a non-black color
 * with a text style, a weighted brightness test that picks a contrasting color, and shades made by
 * blending toward white or black. Every shade method ends in Lerp on Color, which blends each RGB
 * channel with the float Lerp and returns an opaque color.
 */
using System.Drawing;

namespace System.Drawing
{
    public static class ColorExtensions
    {
        /// <summary>
        /// Compares red, green and blue only, so a half-transparent red equals opaque red here.
        /// </summary>
        public static bool CompareColors(this Color color1, Color color2)
        {
            return color1.B == color2.B && color1.G == color2.G && color1.R == color2.R;
        }

        public static bool CompareColors(this Color? color1, Color color2)
        {
            if (color1 != null)
            {
                // ToArgb includes alpha, so unlike the non-nullable overload, colors that differ
                // only in alpha are unequal.
                return color1.Value.ToArgb().Equals(color2.ToArgb());
            }
            return false;
        }

        /// <summary>
        /// Two nulls count as equal and one null as unequal; two values go to the overload above,
        /// which includes alpha.
        /// </summary>
        public static bool CompareColors(this Color? color1, Color? color2)
        {
            if (color1 != null && color2 != null)
            {
                return CompareColors(color1, color2.Value);
            }
            if (color1 == null && color2 != null)
            {
                return false;
            }
            if (color1 != null && color2 == null)
            {
                return false;
            }
            if (color1 == null && color2 == null)
            {
                return true;
            }
            return false;
        }

        public static bool IsDeleted(this Color color, bool isStrikeThrough)
        {
            // Uses the RGB-only comparison, so Color.Empty counts as black here and gives false.
            return !CompareColors(color, Color.Black) & isStrikeThrough;
        }

        public static bool IsAdded(this Color color, bool isUnderlined)
        {
            return !CompareColors(color, Color.Black) & isUnderlined;
        }

        public static bool IsDeleted(this Color? color, bool isStrikeThrough)
        {
            // Here a null color differs from black, so a null color with strike-through counts as
            // deleted. Color.Empty also counts, because ToArgb sees its zero alpha.
            return !CompareColors(color, Color.Black) & isStrikeThrough;
        }

        public static bool IsAdded(this Color? color, bool isUnderlined)
        {
            return !CompareColors(color, Color.Black) & isUnderlined;
        }

        public static bool ProbablyIsAddedOrDeleted(this Color? color)
        {
            return color != null && ProbablyIsAddedOrDeleted(color.Value);
        }

        public static bool ProbablyIsAddedOrDeleted(this Color color)
        {
            // Both checks ignore alpha: Color.Red gives true, while black, or black with any
            // alpha, gives false.
            return !CompareColors(color, Color.Black) && !CompareColors(color, Color.Empty);
        }

        /// <summary>
        /// Gives true if supplied color is a light color.
        /// </summary>
        public static bool IsBrighter(this Color colorToContrast)
        {
            // Integer division truncates: pure green gives 255*587/1000 = 149 and counts as
            // bright, while pure blue gives 29 and counts as dark.
            int d = (colorToContrast.R * 299 + colorToContrast.G * 587 + colorToContrast.B * 114) / 1000;
            return d >= 128;
        }

        /// <summary>
        /// Gives color contrasting to supplied color.
        /// </summary>
        public static Color GetContrastedColor(this Color colorToContrast)
        {
            // Yellow (255,255,0) scores 225, so it gets the dark gray.
            return IsBrighter(colorToContrast) ? Color.FromArgb(40, 40, 40) : Color.WhiteSmoke;
        }

        public static Color Light(this Color baseColor)
        {
            // Moves each channel 20% of the way to white, so a channel of 100 becomes 131.
            return baseColor.Lerp(Color.White, 0.2f);
        }
        public static Color Dark1(this Color baseColor)
        {
            return baseColor.Lerp(Color.Black, 0.1f);
        }
        public static Color Dark(this Color baseColor)
        {
            return baseColor.Lerp(Color.Black, 0.2f);
        }
        public static Color Dark2(this Color baseColor)
        {
            return baseColor.Lerp(Color.Black, 0.4f);
        }
        public static Color Light2(this Color baseColor)
        {
            return baseColor.Lerp(Color.White, 0.4f);
        }
        public static Color Dark3(this Color baseColor)
        {
            return baseColor.Lerp(Color.Black, 0.6f);
        }
        public static Color Light3(this Color baseColor)
        {
            return baseColor.Lerp(Color.White, 0.6f);
        }
        public static Color Dark4(this Color baseColor)
        {
            return baseColor.Lerp(Color.Black, 0.8f);
        }
        public static Color Light4(this Color baseColor)
        {
            return baseColor.Lerp(Color.White, 0.8f);
        }
        public static Color DarkDark(this Color baseColor)
        {
            // Two 20% steps compound to 36% toward black, not the 40% of Dark2: a channel of 200
            // goes to 160 and then 128, while Dark2 gives 120.
            return baseColor.Dark().Dark();
        }
        public static Color LightLight(this Color baseColor)
        {
            return baseColor.Light().Light();
        }

        public static float Lerp(this float start, float end, float amount)
        {
            // Amount is not clamped: 0 gives start, 1 gives end, and 1.5 overshoots past end.
            float difference = end - start;
            float adjusted = difference * amount;
            return start + adjusted;
        }

        /// <summary>
        /// Alpha of both inputs is dropped and the result is opaque. Each channel is truncated when
        /// cast to byte, and amounts between 0 and 1 keep channels within 0..255.
        /// </summary>
        public static Color Lerp(this Color colour, Color to, float amount)
        {
            // start colours as lerp-able floats
            float sr = colour.R, sg = colour.G, sb = colour.B;

            // end colours as lerp-able floats
            float er = to.R,
                eg = to.G,
                eb = to.B;

            // lerp the colours to get the difference
            byte r = (byte)sr.Lerp(er, amount),
                 g = (byte)sg.Lerp(eg, amount),
                 b = (byte)sb.Lerp(eb, amount);

            // return the new colour
            return Color.FromArgb(r, g, b);
        }

        public static string ToHex(this Color color)
        {
            // ColorTranslator gives a name for known colors, so Color.Red becomes Red; other
            // colors become #RRGGBB. Alpha is not written.
            return ColorTranslator.ToHtml(color);
        }
    }
}
