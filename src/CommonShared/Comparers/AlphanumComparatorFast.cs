/*
 * Orders strings so that runs of digits compare by their numeric value and other runs compare as
 * text, as an IComparer<string> that a sort can use. Compare walks both strings in step. Each pass
 * cuts the next run of digits or of non-digits from each side and compares the two runs, and the
 * first unequal pair decides the result.
 */
using System.Collections.Generic;

namespace CommonShared.Comparers
{
    public class AlphanumComparatorFast : IComparer<string>
    {
        /// <summary>
        /// Porównixywanie alfa numeryczne stringów
        /// </summary>
        /// <param name="x">Wartość x</param>
        /// <param name="y">Wartość y</param>
        /// <returns>Wynik porównania</returns>
        public int Compare(string x, string y)
        {
            // If either side is null, the method reports the pair as equal (0) rather than
            // throwing.
            if (x == null || y == null)
            {
                return 0;
            }

            int lenX = x.Length;
            int lenY = y.Length;
            int indexX = 0;
            int indexY = 0;

            while (indexX < lenX && indexY < lenY)
            {
                char ch1 = x[indexX];
                char ch2 = y[indexY];

                char[] space1 = new char[lenX];
                int loc1 = 0;

                char[] space2 = new char[lenY];
                int loc2 = 0;

                // Collects the longest run, starting at the current position, whose characters
                // share the digit-or-not kind of its first character. indexX ends just past the
                // run.
                do
                {
                    space1[loc1++] = ch1;
                    indexX++;

                    if (indexX >= lenX)
                    {
                        break;
                    }

                    ch1 = x[indexX];
                }
                while (char.IsDigit(ch1) == char.IsDigit(space1[0]));

                do
                {
                    space2[loc2++] = ch2;
                    indexY++;

                    if (indexY >= lenY)
                    {
                        break;
                    }

                    ch2 = y[indexY];
                }
                while (char.IsDigit(ch2) == char.IsDigit(space2[0]));

                var str1 = new string(space1);
                var str2 = new string(space2);

                int result;

                if (char.IsDigit(space1[0]) && char.IsDigit(space2[0]))
                {
                    // Digit runs are compared by length without leading zeros, then digit by digit.
                    string thisNumericChunk = new string(space1, 0, loc1).TrimStart('0');
                    string thatNumericChunk = new string(space2, 0, loc2).TrimStart('0');
                    // For example, "007" and "12" trim to "7" and "12", so length 1 against 2 puts
                    // "007" first.
                    result = thisNumericChunk.Length.CompareTo(thatNumericChunk.Length);
                    if (result == 0)
                    {
                        result = string.CompareOrdinal(thisNumericChunk, thatNumericChunk);
                    }
                }
                else
                {
                    // When at least one run is not made of digits, the runs are compared as text
                    // using the current culture's ordering.
                    result = str1.CompareTo(str2);
                }

                if (result != 0)
                {
                    return result;
                }
            }
            // Every compared run pair was equal and one string ran out, so the length difference
            // decides. The result is negative when x is the shorter string.
            return lenX - lenY;
        }
    }
}
