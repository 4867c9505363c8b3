namespace Legislator.Common
{
    public class UnitConverter
    {
        UnitConverter() { }

        /// <summary>
        /// Konwersja twipsow na punkty typograficzne.
        /// </summary>
        /// <param name="twips">Twipsy</param>
        /// <returns>Punkty typograficzne</returns>
        public static float TwipsToPoints(float twips)
        {
            // A point is 20 twips, so 1440 twips gives 72 points.
            return twips / 20f;
        }

        /// <summary>
        /// Konwersja punktów na cale.
        /// </summary>
        public static float PointsToInches(float points)
        {
            // An inch is 72 points, so 144 points gives 2 inches.
            return points / 72f;
        }

        /// <summary>
        /// Konwersja cali na centymetry.
        /// </summary>
        /// <param name="inches">Cale</param>
        /// <returns>Centymetry</returns>
        public static float InchesToCentimeters(float inches)
        {
            return inches * 2.54f;
        }

        /// <summary>
        /// Konwersja twipsow na centymetry.
        /// </summary>
        /// <param name="twips">Twipsy</param>
        /// <returns>Centymetry</returns>
        public static float TwipsToCentimeters(float twips)
        {
            // Chains twips to points to inches to centimetres: 1440 twips gives 72 pt, then 1 in,
            // then 2.54 cm.
            return InchesToCentimeters(PointsToInches(TwipsToPoints(twips)));
        }

        /// <summary>
        /// Konwersja EMU na piksele.
        /// </summary>
        /// <param name="emu">EMU</param>
        /// <returns>Piksele</returns>
        public static int ConvertEmuToPixels(int emu)
        {
            // Zero returns early; any other value goes through the decimal division below.
            if (emu == 0)
                return 0;

            // One pixel is 9525 EMU here, so 19050 EMU gives 2 pixels. Decimal division avoids
            // float rounding.
            decimal pixelSize = (decimal)emu / 9525;
            // decimal.Round uses banker's rounding, so 2.5 becomes 2 and 3.5 becomes 4.
            return (int)decimal.Round(pixelSize);
        }

    }
}
