/*
 * Spells an int as Polish words and picks the number-dependent noun form for group words and
 * currencies. AmountInWords splits the absolute value into three-digit groups from lowest to
 * highest, spells each group from the read-only tables and appends its group noun chosen by Form.
 * CurrencyInWords reuses Form on the currency table.
 */
using System.Collections.Generic;

namespace System
{
    /// <summary>
    /// Kwota słownie po polsku (liczebniki główne i odmiana waluty), np. 1234 - "jeden tysiąc dwieście trzydzieści cztery".
    /// </summary>
    public static class AmountInWordsHelper
    {
        private static readonly string[] Units = { "zero", "jeden", "dwa", "trzy", "cztery", "pięć", "sześć", "siedem", "osiem", "dziewięć",
            "dziesięć", "jedenaście", "dwanaście", "trzynaście", "czternaście", "piętnaście", "szesnaście", "siedemnaście", "osiemnaście", "dziewiętnaście" };
        private static readonly string[] Tens = { "", "", "dwadzieścia", "trzydzieści", "czterdzieści", "pięćdziesiąt", "sześćdziesiąt", "siedemdziesiąt", "osiemdziesiąt", "dziewięćdziesiąt" };
        private static readonly string[] Hundreds = { "", "sto", "dwieście", "trzysta", "czterysta", "pięćset", "sześćset", "siedemset", "osiemset", "dziewięćset" };
        private static readonly string[][] Groups = { new[] { "", "", "" }, new[] { "tysiąc", "tysiące", "tysięcy" }, new[] { "milion", "miliony", "milionów" }, new[] { "miliard", "miliardy", "miliardów" } };
        private static readonly Dictionary<string, string[]> Currencies = new Dictionary<string, string[]>
        {
            { "PLN", new[] { "złoty", "złote", "złotych" } },
            { ".PLN", new[] { "grosz", "grosze", "groszy" } },
        };

        public static string AmountInWords(int amount)
        {
            if (amount == 0)
                return Units[0];
            var words = new List<string>();
            if (amount < 0)
                words.Add("minus");
            // Widening to long before Abs keeps int.MinValue from overflowing; its 2147483648
            // fits, and needs at most group 3, the last entry in Groups.
            long rest = Math.Abs((long)amount);
            var parts = new List<string>();
            for (int group = 0; rest > 0; group++, rest /= 1000)
            {
                int n = (int)(rest % 1000);
                // Empty groups are skipped entirely, so 1000000 yields only the millions part with
                // no thousands noun.
                if (n == 0)
                    continue;
                var part = new List<string>();
                if (n / 100 > 0)
                    part.Add(Hundreds[n / 100]);
                // Example: n = 345 adds Hundreds[3], then 45 >= 20 adds Tens[4] and Units[5]; n =
                // 317 instead takes Units[17] directly.
                if (n % 100 >= 20)
                {
                    part.Add(Tens[n % 100 / 10]);
                    if (n % 10 > 0)
                        part.Add(Units[n % 10]);
                }
                else if (n % 100 > 0)
                    part.Add(Units[n % 100]);
                if (group > 0)
                    part.Add(Form(n, Groups[group]));
                // Groups arrive lowest first, so each is inserted at the front to restore reading
                // order.
                parts.Insert(0, string.Join(" ", part));
            }
            words.AddRange(parts);
            return string.Join(" ", words);
        }

        /// <summary>
        /// Nazwa waluty w formie zgodnej z liczbą, np. 1 złoty, 2 złote, 5 złotych; ".PLN" to grosze.
        /// </summary>
        public static string CurrencyInWords(int amount, string currency)
        {
            string[] forms;
            // The currency key lookup is case-sensitive, and an unknown code comes back as given.
            return Currencies.TryGetValue(currency, out forms) ? Form(amount, forms) : currency;
        }

        private static string Form(int n, string[] forms)
        {
            n = Math.Abs(n);
            if (n == 1)
                return forms[0];
            // Form picks forms[0] only for exactly 1, forms[1] for endings 2..4 except 12..14, and
            // forms[2] otherwise. For example, 22 gives forms[1], while 12 and 21 give forms[2].
            if (n % 10 >= 2 && n % 10 <= 4 && (n % 100 < 12 || n % 100 > 14))
                return forms[1];
            return forms[2];
        }
    }
}
