using System;
using System.Numerics;

namespace System
{
    /// <summary>
    /// Klasa rozszerzająca 
    /// </summary>
    public static class DecimalExtensions
    {        
        /// <summary>
        /// Metoda konwersji do typu 'int'
        /// </summary>
        /// <param name="value">Konwertowana wartośc</param>
        public static int ToInt(this decimal value)
        {
            try
            {
                // Convert.ToInt32 rounds to even, so 2.5m gives 2 and 3.5m gives 4; values outside
                // the int range become 0 instead of throwing.
                return Convert.ToInt32(value);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Metoda konwersji do typu 'double'
        /// </summary>
        /// <param name="value">Konwertowana wartośc</param>
        /// <param name="unsigned">Flaga dia dodatnich liczb</param>
        public static double ToDouble(this decimal value, bool unsigned)
        {
            try
            {
                double val = Convert.ToDouble(value);
                // With unsigned set, negative values clamp to 0, so -3.2m gives 0.
                if (unsigned && val < 0)
                    val = 0;
                return val;
            }
            catch
            {
                return 0;
            }
        }
    }
}
