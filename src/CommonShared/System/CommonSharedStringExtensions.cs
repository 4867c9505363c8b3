using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace System
{
    /// <summary>
    /// Metody tekstowe używane w całym pakiecie: sprawdzenia pustych wartości, identyfikatory,
    /// usuwanie i zamiana fragmentów tekstu.
    /// </summary>
    public static class CommonSharedStringExtensions
    {
        /// <summary>
        /// Sprawdza czy tekst jest null czy pusty
        /// </summary>
        public static bool IsNullOrEmpty(this string text)
        {
            return string.IsNullOrEmpty(text);
        }

        /// <summary>
        /// Sprawdza czy tekst nie jest null ani pusty
        /// </summary>
        public static bool IsNotNullOrEmpty(this string text)
        {
            return !string.IsNullOrEmpty(text);
        }

        /// <summary>
        /// Sprawdza czy tekst jest null, pusty albo złożony z samych białych znaków
        /// </summary>
        public static bool IsNullOrWhiteSpace(this string text)
        {
            return string.IsNullOrWhiteSpace(text);
        }

        /// <summary>
        /// Sprawdza czy tekst nie jest null, pusty ani złożony z samych białych znaków
        /// </summary>
        public static bool IsNotNullOrWhiteSpace(this string text)
        {
            return !string.IsNullOrWhiteSpace(text);
        }

        /// <summary>
        /// Sprawdza czy niepusty tekst składa się wyłącznie z podanych znaków (np. same kropki i wielokropki).
        /// </summary>
        public static bool ContainsOnly(this string text, params char[] chars)
        {
            return !string.IsNullOrEmpty(text) && text.All(c => chars.Contains(c));
        }

        /// <summary>
        /// Generuje nowy identyfikator (GUID, wielkie litery, z myślnikami)
        /// </summary>
        public static string GenerateId()
        {
            return GenerateId(null, 0, false);
        }

        /// <summary>
        /// Generuje nowy identyfikator; tekst, na którym wywołano metodę, nie jest używany.
        /// </summary>
        public static string GenerateId(this string text)
        {
            return GenerateId(text, 0, false);
        }

        /// <summary>
        /// Generuje nowy identyfikator o podanej liczbie znaków (bez myślników). Długość spoza
        /// zakresu 1..32 daje pełny GUID z myślnikami.
        /// </summary>
        public static string GenerateId(this string text, int length, bool toLower)
        {
            text = Guid.NewGuid().ToString().ToUpper();
            if (length > 0 && length <= text.Remove("-").Length)
                text = text.Remove("-").Substring(0, length);
            return toLower ? text.ToLower() : text;
        }

        /// <summary>
        /// Ścieżka nowego pliku tymczasowego o podanym rozszerzeniu w katalogu
        /// <paramref name="directory"/> (domyślnie katalog tymczasowy systemu).
        /// </summary>
        public static string FileGetTempFilePath(string extension, string directory = null)
        {
            if (directory.IsNullOrEmpty())
                directory = Path.GetTempPath();
            return Path.Combine(directory, GenerateId() + "." + extension.TrimStart('.'));
        }

        /// <summary>
        /// Usuwa z tekstu każdy z podanych fragmentów. Puste fragmenty są pomijane.
        /// </summary>
        public static string Remove(this string text, params string[] s)
        {
            if (text.IsNotNullOrEmpty() && s != null)
            {
                foreach (var item in s)
                {
                    if (item.IsNotNullOrEmpty())
                        text = text.Replace(item, string.Empty);
                }
            }
            return text;
        }

        /// <summary>
        /// Usuwa z tekstu ukośniki i ukośniki wsteczne (np. z numeru aktu użytego w nazwie pliku).
        /// </summary>
        public static string RemoveSlashes(this string text)
        {
            return text.Remove("/", "\\");
        }

        /// <summary>
        /// Liczba wystąpień fragmentu w tekście (wystąpienia nie nakładają się). Pusty tekst albo
        /// pusty fragment daje 0.
        /// </summary>
        public static int ContainsCount(this string text, string s)
        {
            if (text.IsNullOrEmpty() || s.IsNullOrEmpty())
                return 0;
            return (text.Length - text.Replace(s, string.Empty).Length) / s.Length;
        }

        /// <summary>
        /// Usuwa znaki sterujące (nowe linie, tabulatory itp.)
        /// </summary>
        public static string RemoveEscapes(this string text)
        {
            if (text.IsNullOrEmpty())
                return text;
            return new string(text.Where(c => !char.IsControl(c)).ToArray());
        }

        /// <summary>
        /// Zamienia białe znaki inne niż spacja (nowe linie, tabulatory, twarde spacje) na spacje;
        /// przy <paramref name="singleSpaces"/> dodatkowo skleja ciągi spacji w jedną.
        /// </summary>
        public static string RemoveWhiteChars(this string text, bool singleSpaces = false)
        {
            if (text.IsNullOrEmpty())
                return text;
            text = Regex.Replace(text, @"[^\S ]", " ");
            return singleSpaces ? Regex.Replace(text, " {2,}", " ") : text;
        }

        /// <summary>
        /// Czy tekst kończy się białym znakiem
        /// </summary>
        public static bool EndsWithWhiteSpace(this string text)
        {
            return text.IsNotNullOrEmpty() && char.IsWhiteSpace(text[text.Length - 1]);
        }

        /// <summary>
        /// Konwerter z formatu HEX (np. FFAA00, #FFAA00) albo nazwy koloru do obiektu Color
        /// </summary>
        public static Color FromHex(this string hexColor)
        {
            if (hexColor.IsNullOrEmpty())
                return Color.Black;
            if (!hexColor.StartsWith("#"))
            {
                foreach (KnownColor value in Enum.GetValues(typeof(KnownColor)))
                {
                    if (value.ToString().Equals(hexColor, StringComparison.OrdinalIgnoreCase))
                        return Color.FromKnownColor(value);
                }
                hexColor = "#" + hexColor;
            }
            return ColorTranslator.FromHtml(hexColor);
        }

        /// <summary>
        /// Czy tekst pasuje do wzorca; null daje false.
        /// </summary>
        public static bool IsMatch(this string text, string pattern, RegexOptions options = RegexOptions.None)
        {
            return text != null && Regex.IsMatch(text, pattern, options);
        }

        /// <summary>
        /// Wartość grupy <paramref name="groupName"/> (domyślnie pierwszej nazwanej grupy) w pierwszym
        /// niepustym dopasowaniu wzorca albo null.
        /// </summary>
        public static string GetPatternGroupValue(this string input, string pattern, string groupName = null, RegexOptions options = RegexOptions.Multiline | RegexOptions.IgnoreCase)
        {
            if (input.IsNull())
                throw new ArgumentNullException(nameof(input));
            if (pattern.IsNull())
                throw new ArgumentNullException(nameof(pattern));

            var regex = new Regex(pattern, options);
            if (groupName.IsNullOrEmpty())
                groupName = regex.GetGroupNames().FirstOrDefault(gn => !gn.All(char.IsDigit));
            if (groupName.IsNullOrEmpty())
                throw new ArgumentNullException(nameof(groupName), "No named group found in regular expression pattern!");

            foreach (Match m in regex.Matches(input))
            {
                if (m.Success && m.Value.IsNotNullOrEmpty() && m.Groups[groupName].Success)
                    return m.Groups[groupName].Value;
            }
            return null;
        }

        /// <summary>
        /// Słowo następujące po słowie <paramref name="word"/> (bez względu na wielkość liter), bez
        /// końcowych znaków interpunkcyjnych; pusty tekst, gdy go nie ma.
        /// </summary>
        public static string GetNextWordAfter(this string text, string word)
        {
            if (text.IsNullOrEmpty() || word.IsNullOrEmpty())
                return string.Empty;
            var words = text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < words.Length - 1; i++)
            {
                if (string.Equals(words[i], word, StringComparison.OrdinalIgnoreCase))
                    return words[i + 1].TrimEnd(',', '.', ';', ':', ')');
            }
            return string.Empty;
        }

        /// <summary>
        /// Zamienia ostatnie dopasowanie wzorca <paramref name="pattern"/> na <paramref name="replacement"/>.
        /// </summary>
        public static string ReplaceLastRegex(this string text, string pattern, string replacement)
        {
            if (text.IsNullOrEmpty())
                return text;
            return new Regex(pattern, RegexOptions.RightToLeft).Replace(text, replacement, 1);
        }

        /// <summary>
        /// Zamienia ostatni znak tekstu na <paramref name="c"/>.
        /// </summary>
        public static string ReplaceLastChar(this string text, char c)
        {
            if (text.IsNullOrEmpty())
                return text;
            return text.Substring(0, text.Length - 1) + c;
        }

        /// <summary>
        /// Pierwsza litera tekstu
        /// </summary>
        public static string FirstLetterOfText(this string text)
        {
            return text.IsNullOrEmpty() ? text : text.Substring(0, 1);
        }

        /// <summary>
        /// Zamienia pierwszą literę na wielką
        /// </summary>
        public static string UppercaseFirst(this string text)
        {
            if (text.IsNullOrEmpty())
                return text;
            return char.ToUpper(text[0]) + text.Substring(1);
        }

        /// <summary>
        /// Liczba z tekstu złożonego z cyfr; tekst, który nie jest liczbą, daje -1 (tak sprawdzają wynik
        /// wywołujący, np. 059 DateParser i 091 EntryIntoForceRecognitionService).
        /// </summary>
        public static int FastToInteger(this string text)
        {
            int value;
            return int.TryParse(text?.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : -1;
        }

        /// <summary>
        /// Wartość logiczna tekstu ("true"/"false"); pusty albo niepoprawny tekst daje false.
        /// </summary>
        public static bool ToBoolean(this string text)
        {
            bool value;
            return bool.TryParse(text?.Trim(), out value) && value;
        }

        /// <summary>
        /// Liczba z tekstu albo null, gdy tekst nie jest liczbą.
        /// </summary>
        public static int? TryParseNullable(this string text)
        {
            int value;
            return int.TryParse(text, out value) ? value : (int?)null;
        }

        /// <summary>
        /// Zamienia nazwane encje HTML (np. &amp;nbsp;, &amp;oacute;) na encje liczbowe, które zna XML.
        /// Encje XML i myślniki (&amp;ndash;, &amp;mdash;) zostają bez zmian.
        /// </summary>
        public static string ReplaceHtmlCharacter(this string text)
        {
            if (text.IsNullOrEmpty())
                return text;
            return Regex.Replace(text, "&([a-zA-Z][a-zA-Z0-9]*);", m =>
            {
                switch (m.Groups[1].Value)
                {
                    case "amp":
                    case "lt":
                    case "gt":
                    case "quot":
                    case "apos":
                    case "ndash":
                    case "mdash":
                        return m.Value;
                }
                var decoded = WebUtility.HtmlDecode(m.Value);
                return decoded == m.Value ? m.Value : string.Concat(decoded.Select(c => "&#" + (int)c + ";"));
            });
        }

        /// <summary>
        /// Zamienia cyfry w indeksie górnym (¹²³…) na zwykłe cyfry.
        /// </summary>
        public static string ReplaceSuperScriptChars(this string text)
        {
            if (text.IsNullOrEmpty())
                return text;
            const string superScript = "⁰¹²³⁴⁵⁶⁷⁸⁹";
            var sb = new StringBuilder(text.Length);
            foreach (var c in text)
            {
                var i = superScript.IndexOf(c);
                sb.Append(i < 0 ? c : (char)('0' + i));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Data z polskiego zapisu słownego, np. "z dnia 5 marca 2020 r."; tekst, którego nie da się
        /// odczytać, daje bieżącą datę.
        /// </summary>
        public static DateTime GetDateByName(this string dateName)
        {
            if (dateName.IsNotNullOrEmpty())
            {
                var d = dateName.Remove("z dnia", "r.").Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (d.Length >= 3)
                {
                    var month = Array.IndexOf(new CultureInfo("pl-PL").DateTimeFormat.MonthGenitiveNames, d[1].Trim().ToLower()) + 1;
                    int day, year;
                    if (month > 0 && int.TryParse(d[0], out day) && int.TryParse(d[2], out year))
                    {
                        try
                        {
                            return new DateTime(year, month, day);
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                        }
                    }
                }
            }
            return DateTime.Now;
        }
    }
}
