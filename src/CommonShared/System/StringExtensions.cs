using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Legislator.Extensions;
using System.Text;

namespace System
{
    public static partial class StringExtensions
    {
        public static string RemoveInvalidXmlChars(this string text)
        {
            if (text == null)
            {
                return text;
            }

            if (text.Length == 0)
            {
                return text;
            }

            StringBuilder stringBuilder = null;
            // The builder is created only at the first invalid character and seeded with the
            // prefix before it. Clean input is returned as the same instance.
            for (int index = 0; index < text.Length;
                ++index)
            {
                char character = text[index];
                // Checked per char, so both halves of a surrogate pair fail the check and
                // characters outside the basic plane are dropped.
                if (XmlConvert.IsXmlChar(character))
                {
                    stringBuilder?.Append(character);
                    continue;
                }

                if (stringBuilder == null)
                {
                    stringBuilder = new StringBuilder();
                    stringBuilder.Append(text.Substring(0, index));
                }
            }

            return stringBuilder == null
                ? text
                : stringBuilder.ToString();
        }

        /// <summary>
        /// Zwraca wejściowy ciąg kodowany w Base64Sting
        /// </summary>
        public static string ToBase64String(this string text)
        {
            if (text.IsNotNull())
            {
                // UTF-8 bytes. Null gives null, not an empty string.
                return Convert.ToBase64String(text.ToByteArray());
            }
            return null;
        }

        /// <summary>
        /// Konwertuje ciąg tekstowy z Base64String
        /// </summary>
        public static string FromBase64String(this string text)
        {
            if (text.IsNotNull())
            {
                // Throws FormatException if the text is not valid Base64.
                return Encoding.UTF8.GetString(text.Base64ToByteArray());
            }
            return null;
        }


        /// <summary>
        /// Metpda zwraca czy ciąg tekstowy jest pusty. Inaczej (text == String.Empty)
        /// </summary>
        public static bool IsEmpty(this string text)
        {
            return text == String.Empty;
        }

        /// <summary>
        /// Metoda zwraca wartość informującą o tym czy dwa ciągi tekstowe znaczeniowo są takie same
        /// </summary>
        public static bool Same(this string text, string other)
        {
            // Null and empty count as the same. Otherwise it is an ordinal, case-sensitive
            // comparison.
            if (text.IsNullOrEmpty() && other.IsNullOrEmpty())
                return true;

            if (text.IsNotNullOrEmpty() && other.IsNullOrEmpty())
                return false;

            if (text.IsNullOrEmpty() && other.IsNotNullOrEmpty())
                return false;

            return text.Equals(other);
        }

        /// <summary>
        /// Funkcja zwraca true w sytuacji kiedy łańcuch znaków <paramref name="text"/> na początku ma jeden z łańcuchów zawartych <paramref name="patterns"/>
        /// </summary>
        public static bool StartsWith(this string text, params string[] patterns)
        {
            if (patterns.IsNotNull())
            {
                foreach (string p in patterns)
                {
                    // With one argument this calls the culture-sensitive string.StartsWith, not
                    // this overload.
                    if (text.StartsWith(p))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Metoda usuwa od ciągu tekstowego <paramref name="s"/> ostatni znak. W sytuacji kiedy jako parametr przekazana jest tablica ciągów tekstowych (<paramref name="s"/>) metoda zweryfikuje czy <paramref name="text"/> nie kończy się na element kolekcji <paramref name="s"/>. W sytuacji gdzie <paramref name="text"/> ciąg kończy się na element kolekcji, to wartość obu zostanie uznana za ostatni znak i zostanie usunięta
        /// </summary>
        public static string RemoveLastChar(this string text, params string[] s)
        {
            // weryfikacja czy text jest istotny dla dalszej operacji
            if (!String.IsNullOrEmpty(text))
            {
                // sprawdzenie czy s jest wypełnione
                if (s != null && s.Length > 0)
                {
                    // wykonujemy iterację po zawartości elementów tablicy
                    foreach (string e in s)
                    {
                        // weryfikacja czy komentarz zakończył się elementem z tablicy przekazanej w wartości s
                        if (text.Trim().EndsWith(e))
                        {
                            // dla uniknięcia średnika na końcu wyrzucamy effect
                            string noEffect = text.Trim();
                            // Only the first suffix from s that matches is removed, at its last
                            // occurrence in the trimmed text. For example, "a; " with ";" gives
                            // "a".
                            int i = noEffect.LastIndexOf(e);
                            // pewność, że nie przetniemy tekstu na dwa (0=>-missingindex => możliowość przycięcia w przód)
                            // znalezienie ostatniego wystąpienia tego samego stringa
                            if (i != -1 && i > 0)
                            {
                                text = noEffect.Substring(0, i);
                                break; // opuszczenie pętli foreach
                            }
                        }
                    }
                }
                else
                {
                    // With no suffixes, the last character is dropped only if the length is
                    // greater than 1; a single character is kept.
                    if (text.Length > 1)
                        return text.Substring(0, text.Length - 1); // usuwamy ostatni znak
                }
            }
            return text;
        }

        public static bool ContainsAll(this string text, bool ignoreCase, params string[] keywords)
        {
            string source = ValidateBeforeContainsAny(text, ignoreCase, keywords);
            using (StringSearch ss = new StringSearch() { Keywords = keywords })
            {
                // Counts all occurrences, not distinct keywords, so one keyword found twice can
                // satisfy two keywords.
                return ss.FindAll(source).Count() >= keywords.Length;
            }
        }

        public static bool ContainsAny(this string text, params string[] keywords)
        {
            return ContainsAny(text, false, keywords);
        }

        public static bool ContainsAny(this string text, bool ignoreCase, params string[] keywords)
        {
            // Spełnia kryterium testu dla counta >= 1
            string source = ValidateBeforeContainsAny(text, ignoreCase, keywords);
            using (StringSearch ss = new StringSearch() { Keywords = keywords })
            {
                return ss.ContainsAny(source);
            }
        }

        /// <summary>
        /// Throws on a null or empty keyword array. With ignoreCase it lower-cases the caller's
        /// keywords array in place, and the caller sees this after the call.
        /// </summary>
        private static string ValidateBeforeContainsAny(string text, bool ignoreCase, string[] keywords)
        {
            string source = text;

            if (keywords == null)
                throw new ArgumentNullException("keywords");

            if (keywords.Length == 0)
                throw new ArgumentException("keywords is empty");

            if (ignoreCase)
            {
                // ignoreCase wykonujemy by nie utracić integralności obiektów przekazywanych przez referencję jako string (to nie tablica typów prostych), czyli kiedy ignorujemy wielkość znaków. Mogło by to doprowadzić do błędów pod innymi funkcjami. Alernatywą jest expressions (czas wykonania 19-80ms vs 7ms)
                source = text.ToLower();
                for (int i = 0; i < keywords.Length; i++)
                    keywords[i] = keywords[i].ToLower();
            }
            return source;
        }

        public static StringSearchResult[] FindAll(this string text, bool ignoreCase = false, params string[] keywords)
        {
            string source = ValidateBeforeContainsAny(text, ignoreCase, keywords);
            using (StringSearch ss = new StringSearch() { Keywords = keywords })
            {
                return ss.FindAll(source);
            }
        }

        public static StringSearchResult FindFirst(this string text, bool ignoreCase = false, params string[] keywords)
        {
            string source = ValidateBeforeContainsAny(text, ignoreCase, keywords);
            using (StringSearch ss = new StringSearch() { Keywords = keywords })
            {
                return ss.FindFirst(source);
            }
        }

        public static bool ContainsInTable(this string text, bool equals, IEnumerable<string> strings)
        {
            // This overload and the params overload below default ignoreCase to true.
            return ContainsInTable(text, true, equals, strings.ToArray());
        }

        public static bool ContainsInTable(this string text, bool ignoreCase, bool equals, IEnumerable<string> strings)
        {
            return ContainsInTable(text, ignoreCase, equals, strings.ToArray());
        }

        public static bool ContainsInTable(this string text, bool equals, params string[] strings)
        {
            return ContainsInTable(text, true, equals, strings);
        }

        public static bool ContainsInTable(this string text, bool ignoreCase, bool equals, params string[] strings)
        {
            if (text != null && strings != null)
            {
                // equals compares whole strings. Otherwise it is a substring search through
                // ContainsAny. Null text or null strings give false.
                if (equals)
                {
                    for (int i = 0; i < strings.Length; i++)
                    {
                        string currentKeyword = strings[i];
                        if (ignoreCase)
                        {
                            if (currentKeyword.ToLower() == text.ToLower())
                            {
                                return true;
                            }
                        }
                        else
                        {
                            if (currentKeyword == text)
                            {
                                return true;
                            }
                        }
                    }
                }
                else
                {
                    return ContainsAny(text, ignoreCase, strings);
                }
            }
            return false;
        }

        /// <summary>
        /// Zamienia ciąg znaków <paramref name="value"/> na liczbę
        /// </summary>
        public static int ToInt(this string value)
        {
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    // Parsed with the current culture. Empty, null or invalid input gives 0.
                    return Convert.ToInt32(value);
                }
            }
            catch
            {
                // ignored
            }
            return 0;
        }

        public static DateTime ToDate(this string o)
        {
            try
            {
                if (o.IsNotNullOrEmpty())
                {
                    // Expects yyMMdd, so "240131" gives 2024-01-31. Years are always 2000 to 2099.
                    // Other lengths or invalid parts give DateTime.MinValue.
                    if (o.Length != 6)
                        return DateTime.MinValue;

                    int year = int.Parse(o.Substring(0, 2)) + 2000;
                    int month = int.Parse(o.Substring(2, 2));
                    int day = int.Parse(o.Substring(4, 2));

                    return new DateTime(year, month, day);
                }
                
            }
            catch
            {
                // ignored
            }

            return DateTime.MinValue;
        }

        /// <summary>
        /// Zamienia ciąg znaków <paramref name="value"/> na liczbę zmiennoprzecinkową
        /// </summary>
        public static float ToFloat(this string value)
        {
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    // A comma is read as the decimal point, so "1,5" gives 1.5. "1.000,5" becomes
                    // "1.000.5", fails and gives 0.
                    return
                        float.Parse(value.Replace(',', '.'), CultureInfo.InvariantCulture);
                }
                else
                {
                    return 0;
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Zamienia ciąg znaków <paramref name="value"/> na liczbę zmiennoprzecinkową 64 bitową
        /// </summary>
        public static double ToDouble(this string value)
        {
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    // Same comma handling as ToFloat. Failure gives 0.
                    return
                        double.Parse(value.Replace(',', '.'), CultureInfo.InvariantCulture);
                }
                else
                {
                    return 0;
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Metoda sprawdza czy <paramref name="source"></paramref> ciąg zawiera znaki narodowe typowe dla polskiego alfabetu
        /// </summary>
        public static bool HasPolishChars(this string source)
        {
            // The list is lower-case, but ignoreCase also lowers the source, so upper-case letters
            // are found too. Null source gives false.
            return ContainsInTable(source, true, false, new[] {"ą", "ę", "ź", "ć", "ż", "ń", "ł", "ó", "ś"});
        }

        /// <summary>
        /// Metoda zamienia znaki narodowe na znaki łacińskie
        /// </summary>
        public static string ReplacePolishChars(this string source)
        {
            return RemovePolishChars(source);
        }

        /// <summary>
        /// Zwraca znaki niedozwolone dla katalogów oraz plików
        /// </summary>
        private static string GetInvalidFileNameChars()
        {
            // The two sets overlap; duplicates don't change the result.
            return new string(Path.GetInvalidFileNameChars())
                   + new string(Path.GetInvalidPathChars());
        }

        /// <summary>
        /// Metoda sprawdza czy <paramref name="source"></paramref> ciąg zawiera znaki nie dozwolone w komponenetach ścieżkach systemu Windows
        /// </summary>
        public static bool HasInvalidFileNameChars(this string source)
        {
            string invalid = GetInvalidFileNameChars();
            bool result = false;
            invalid.ToArray().ToList().ForEach(x =>
            {
                if (source.ContainsAny(x.ToString()))
                {
                    result = true;
                    // This return only ends one lambda call; the loop goes on, but the result
                    // stays true.
                    return;
                }
            });
            return result;
        }

        /// <summary>
        /// Metoda zastępuje znaki niedzowolone systemie Windows na symbol .(kropki)
        /// </summary>
        public static string ReplaceInvalidFileNameChars(this string source)
        {
            string result = string.Empty;
            string invalid = GetInvalidFileNameChars();
            for (int i = 0; i < source.Length; i++)
            {
                char c = source[i];
                // Each invalid character becomes one dot, so "a/b:c" gives "a.b.c" and the length
                // is kept. A null source throws.
                if (invalid.Contains(c))
                {
                    result += ".";
                }
                else
                {
                    result += c.ToString();
                }
            }

            return result;
        }

        /// <summary>
        /// Metoda zamienia znaki narodowe na znaki łacińskie
        /// </summary>
        public static string RemovePolishChars(this string source)
        {
            string result = "";

            // Null gives an empty string, not null. Text with no Polish letters is returned as it
            // is.
            if (source != null)
            {
                if (source.HasPolishChars())
                {
                    for (int i = 0; i < source.Length; i++)
                    {
                        char c = source[i];
                        switch (c)
                        {
                            case 'ą':
                                result += "a";
                                break;
                            case 'ę':
                                result += "e";
                                break;
                            case 'ź':
                                result += "z";
                                break;
                            case 'ć':
                                result += "c";
                                break;
                            case 'ż':
                                result += "z";
                                break;
                            case 'ń':
                                result += "n";
                                break;
                            case 'ł':
                                result += "l";
                                break;
                            case 'ó':
                                result += "o";
                                break;
                            case 'ś':
                                result += "s";
                                break;
                            case 'Ą':
                                result += "A";
                                break;
                            case 'Ę':
                                result += "E";
                                break;
                            case 'Ź':
                                result += "Z";
                                break;
                            case 'Ć':
                                result += "C";
                                break;
                            case 'Ż':
                                result += "Z";
                                break;
                            case 'Ń':
                                result += "N";
                                break;
                            case 'Ł':
                                result += "L";
                                break;
                            case 'Ó':
                                result += "O";
                                break;
                            case 'Ś':
                                result += "S";
                                break;
                            default:
                                result += c.ToString();
                                break;
                        }
                    }
                }
                else
                {
                    result = source;
                }
            }
            return result;
        }

        /// <summary>
        /// Zamiana wszystkich znaków HTML na tagi &;
        /// </summary>
        public static string ReplaceHtmlCharacterExtended(this string s)
        {
            if (!String.IsNullOrEmpty(s))
            {
                // The basic replacements run first, then dash entities become numeric references,
                // then the result is trimmed.
                s = s.ReplaceHtmlCharacter();

                // dash character
                s = s.Replace("&ndash;", "&#8211;");
                s = s.Replace("&mdash;", "&#8212;");
                s = s.Trim();
            }
            return s;
        }
        /// <summary>
        /// Przytnie ciąg tekstowy do określonej długości chyba, że jest krótszy lub równy wartości <paramref name="length"/>. Nie doda kropek informujących o przycięciu
        /// </summary>
        public static string TrimTo(this string text, int length)
        {
            return TrimTo(text, length, false);
        }

        /// <summary>
        /// Przytnie ciąg tekstowy do określonej długości chyba, że jest krótszy lub równy wartości <paramref name="length"/>. Parametr <paramref name="addDots"/> pozwala wyznaczyć, czy do przyciętego obszaru tekstu zostaną dodane kropki wskazujące przycięcie (....)
        /// </summary>
        public static string TrimTo(this string text, int length, bool addDots)
        {
            if (text.IsNotNullOrEmpty())
            {
                string result = text.Clone().ToString();

                // The ellipsis is added after cutting, so with addDots the result has length + 1
                // characters. Null gives an empty string.
                if (result.Length > length)
                {
                    result = result.Substring(0, length);
                    if (addDots)
                        result += "…";
                }
                return result;
            }
            return String.Empty;
        }

        /// <summary>
        /// Metoda sprawdza wartość logiczną ciągu z cyframi rzymskimi. Sprawdza czy <paramref name="text"/> zawiera wyłącznie poprawne cyfry rzymskie. Cyfry rzymskie nie uwzględniają wyrazów ani znaków interpunkcyjnych.
        /// </summary>
        public static bool IsRoman(this string text)
        {
            if (text.IsNotNullOrEmpty())
            {
                var numerals = new Dictionary<string, int>();
                string t = text.Clone().ToString();

                numerals.Add("M", 1000);
                numerals.Add("CM", 900);
                numerals.Add("D", 500);
                numerals.Add("CD", 400);
                numerals.Add("C", 100);
                numerals.Add("XC", 90);
                numerals.Add("L", 50);
                numerals.Add("XL", 40);
                numerals.Add("X", 10);
                numerals.Add("IX", 9);
                numerals.Add("V", 5);
                numerals.Add("IV", 4);
                numerals.Add("I", 1);

                char[] patternChars = new char[] { 'M', 'C', 'D', 'X', 'L', 'I', 'V' }; 

                int result = 0;
                foreach (char charElement in text)
                {
                    // Only upper-case MDCLXVI are accepted; lower-case letters or spaces give
                    // false.
                    if (!patternChars.Contains(charElement)) 
                        return false;
                }
                // Greedy prefix sum that only needs a positive total, so non-standard forms such
                // as "IIII" also pass.
                foreach (var pair in numerals)
                {
                    while (t.IndexOf(pair.Key.ToString()) == 0)
                    {
                        result = result + int.Parse(pair.Value.ToString());
                        t = t.Substring(pair.Key.ToString().Length);
                    }
                }

                return result > 0;
            }
            return false;  
        }


        /// <summary>
        /// Konwersja cyfr arabskich na rzymskie
        /// </summary>
        public static string ArabicToRoman(this string number)
        {
            try
            {
                // Numeric text is converted, so " 12 " gives "XII". Other text is returned trimmed
                // and upper-cased, so "iv" gives "IV".
                return int.Parse(number.Trim()).ArabicToRoman();
            }
            catch
            {
                // ignored
            }
            return number.Trim().ToUpper();
        }

        /// <summary>
        /// Konwersja cyfr rzymskich na arabskie
        /// </summary>
        public static int RomanToArabic(this string nr)
        {
            int tmpArabic = 0;

            int one = 0;
            int fiftyhundred = 0;
            int fivehalfthousand = 0;
            for (int i = 0; i < nr.Length; i++)
            {
                switch (nr[i])
                {
                    case 'I':
                        one++;
                        break;
                    case 'V':
                        one = 5 - one;
                        break;
                    case 'X':
                        tmpArabic += 10 - one;
                        one = 0;
                        break;
                    case 'L':
                        tmpArabic = 50 - tmpArabic - one;
                        one = 0;
                        break;
                    case 'C':
                        fiftyhundred += 100 - tmpArabic - one;
                        tmpArabic = one = 0;
                        break;
                    case 'D':
                        fiftyhundred = 500 - fiftyhundred - tmpArabic - one;
                        tmpArabic = one = 0;
                        break;
                    case 'M':
                        fivehalfthousand += 1000 - fiftyhundred - tmpArabic - one;
                        tmpArabic = one = fiftyhundred = 0;
                        break;
                    default:
                        // Any character other than upper-case IVXLCDM gives 0.
                        return 0; // błąd
                }
            }
            return fivehalfthousand + fiftyhundred + tmpArabic + one;
        }

        /// <summary>
        /// Zwraca wartość odpowiednią pozycji wskazanej przez ciąg znaków np: A => 1, B => 2
        /// </summary>
        /// <returns>Wartość wskazywana przez podaną literę</returns>
        public static int LetterToArabic(this string letter)
        {
            if (letter != null && letter.Length > 0)
            {
                
                if (letter.Length == 1)
                {
                    for (int i = 0; i < "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Length; i++)
                    {
                        if ("ABCDEFGHIJKLMNOPQRSTUVWXYZ"[i].ToString().ToLower() == letter.ToLower().Trim())
                            return i + 1;
                    }
                }
                else
                {
                    int sub = 0;

                    // Mirrors ArabicToLetter: 26 for each leading letter plus the position of the
                    // last one. For example, "ZA" gives 26 + 1 = 27. Only the last letter's value
                    // is read.
                    for (int i = 0; i < letter.Length - 1; i++)
                    {
                        sub += "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Length;
                    }
                    
                    for (int i = 0; i < "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Length; i++)
                    {
                        if ("ABCDEFGHIJKLMNOPQRSTUVWXYZ"[i].ToString().ToLower() == letter[letter.Length - 1].ToString().ToLower().Trim())
                            sub += i + 1;
                    }

                    return sub;
                }
            }

            // Null, empty or unknown input gives 1.
            return 1;
        }

        /// <summary>
        /// Zwraca liczbę wszystkich białych znaków na początku ciągu znaków
        /// </summary>
        public static int GetWhiteSpacesCountAtStartOfString(this string str)
        {
            int counter = 0;
            foreach (var x in str)
            {
                // A tab counts as 3 and every other whitespace character as 1; counting stops at
                // the first non-whitespace character.
                if (x == '\t')
                    counter += 3;
                else if (Char.IsWhiteSpace(x))
                    counter++;
                else
                    break;
            }
            return counter;
        }

        /// <summary>
        /// Metoda umożliwia na zakodowanie zawartości znaków w postaci Base64 ciągu znaków do postaci możliwej do użycia w adresie URL
        /// </summary>
        /// <param name="textToEncode">Ciąg wejściowy do zakodowania</param>
        /// <returns>Zakodowana ciąg znaków w postaci URL</returns>
        public static string ToBase64StringUrl(this string textToEncode)
        {
            // Base64url: the trailing '=' are removed, '+' becomes '-' and '/' becomes '_'.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(textToEncode)).TrimEnd(padding).Replace('+', '-').Replace('/', '_');
        }

        /// <summary>
        /// Metoda odkodowuje zawartość ciągu znaków w postaci Base64 podanego jako parametr <paramref name="textToDecode"/> i zwraca odkodowaną wartość
        /// </summary>
        /// <param name="textToDecode">Base64 Url ciąg tekstowy do odkodowania</param>
        public static string FromBase64StringUrl(this string textToDecode)
        {
            string incoming = textToDecode.Replace('_', '/').Replace('-', '+');
            // Padding is restored from the length. A length remainder of 1 can't be valid and
            // FromBase64String throws.
            switch (textToDecode.Length % 4)
            {
                case 2:
                    incoming += "==";
                    break;
                case 3:
                    incoming += "=";
                    break;
            }
            byte[] decoded = Convert.FromBase64String(incoming);
            string decodedText = Encoding.UTF8.GetString(decoded);
            return decodedText;
        }

        private static readonly char[] padding = { '=' };

        public static byte[] ToByteArray(this string text)
        {
            if (text != null)
            {
                return Encoding.UTF8.GetBytes(text);
            }
            return null;
        }

        public static byte[] Base64ToByteArray(this string text)
        {
            if (text != null)
            {
                return Convert.FromBase64String(text);
            }
            return null;
        }

        public static byte[] ToByteArray(this string text, Encoding e)
        {
            if (text != null)
            {
                return e.GetBytes(text);
            }
            return null;
        }

        public static string FormatString(this string format, params object[] args)
        {
            string res = format;
            // Without arguments the format is returned as it is, so braces in it are not treated
            // as placeholders.
            if (format.IsNotNullOrEmpty() && args.IsNotNull() && args.Length > 0)
            {
                res = string.Format(format, args);
            }
            return res;
        }

        public static string ToCamelCase(this string text)
        {
            string output = string.Empty;
            if (text.IsNotNullOrEmpty())
            {
                // Each space-separated word is lower-cased and then gets an upper-case first
                // letter, so "ala MA kota" gives "Ala Ma Kota". Null or empty gives an empty
                // string.
                string[] split = text.Split(' ');
                foreach (string item in split)
                {
                    output += item.ToLower().UppercaseFirst() + " ";
                }
            }
            return output.Trim();
        }
    }
}
