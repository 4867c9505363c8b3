/*
 * Computes the next value in a numbering sequence: plain numbers, letter sequences, Roman
 * numerals, and mixed forms such as a number or numeral followed by letters. The two-value
 * variants return both candidates, the next number and the same number with its letters advanced,
 * so a caller can accept either. Roman numerals are converted with RomanToArabicNumeral,
 * incremented as integers and rebuilt by ArabicToRoman with its per-digit helper Paste.
 */
using LegislatorWord.DocTree.Logic;

using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LegislatorWord.DocTree.Utils
{
    public static class DocTreeUtils
    {
        public const string EMPTY_LINE = "[pusta linia]";

        /// <summary>
        /// Wraps Int32.TryParse; on failure number1 becomes 0, because TryParse zeroes its out
        /// value.
        /// </summary>
        public static bool IsNumeric(string value, ref int number1)
        {
            Int32 _number1;
            bool result = Int32.TryParse(value, out _number1);
            number1 = _number1;
            return result;
        }

        /// <summary>
        /// Parses the whole value and adds one, so "7" gives "8". Any value that does not parse,
        /// such as "7a" or an empty string, restarts at "1".
        /// </summary>
        public static IDocElemValue NextValueOfDigit(IDocElemValue value)
        {
            string _value = value.Value;
            int _intValue = 0;
            if (IsNumeric(_value, ref _intValue))
            {
                return new DocElemValue((++_intValue).ToString());
            }
            else
            {
                return new DocElemValue("1");
            }
        }

        /// <summary>
        /// Increments only the leading run of digits and ignores everything after the first
        /// non-digit: "12a" gives "13". "a1" has no leading digits and, like an empty value, gives
        /// "1".
        /// </summary>
        public static IDocElemValue NextValueOfDigitLetter(IDocElemValue value)
        {
            string _value = value.Value;
            int _number = 0;
            if (!string.IsNullOrEmpty(_value))
            {
                char[] _chars = _value.ToCharArray();
                string _digit = "";
                foreach (var item in _chars)
                {
                    if (IsNumeric(item.ToString(), ref _number))
                    {
                        _digit += _number.ToString();
                    }
                    else
                    {
                        break;
                    }
                }
                if (IsNumeric(_digit, ref _number))
                {
                    return new DocElemValue((++_number).ToString());
                }
                else
                {
                    return new DocElemValue("1");
                }
            }
            else
            {
                return new DocElemValue("1");
            }
        }

        /// <summary>
        /// Checks every character of the element's value after removing dots, closing parentheses,
        /// spaces and form feeds, so "12)" or "IV." pass. For Roman numbering each remaining
        /// character must be one of the uppercase letters M, D, C, L, X, V or I; otherwise each
        /// must parse as a digit. A value with nothing left after removal, including an empty one,
        /// returns true.
        /// </summary>
        public static bool IsNumeric(IDocumentElement d)
        {
            bool _isRoman = d.StructureElem.NumberingType == StructureElement.NumberingTypes.CyfraRzymskaLitera;
            string _value = d.Value.Value;
            char[] _chars = _value.ToCharArray();
            int _number = 0;
            foreach (var item in _chars)
            {
                string _int = item.ToString();
                try
                {
                    _int = _int.Trim().Replace(".", "");
                    _int = _int.Trim().Replace(")", "");
                    _int = _int.Trim().Replace(" ", "");
                    _int = _int.Trim().Replace("\f", "");
                }
                catch { }
                if (!string.IsNullOrWhiteSpace(_int))
                {
                    if (!_isRoman)
                    {
                        if (!IsNumeric(_int, ref _number))
                        {
                            return false;
                        }
                    }
                    else if (_isRoman && _int != "M" && _int != "D" && _int != "C" && _int != "L" && _int != "X" && _int != "V" && _int != "I")
                    {
                        return false;
                    }
                }

            }
            return true;
        }

        /// <summary>
        /// Returns the next number and the current number with its letter part advanced. Example:
        /// "12a" gives "13", and since 13 - 1 = 12 and "a" advances to "b", also "12b". Every
        /// non-digit character, not only the trailing ones, goes into the letter part.
        /// </summary>
        public static List<IDocElemValue> NextValuesOfDigitLetter(IDocElemValue value)
        {
            List<IDocElemValue> _possibleDocElemValues = new List<IDocElemValue>();
            IDocElemValue _docElemValue = NextValueOfDigitLetter(value);
            string _value = value.Value;
            char[] _chars = _value.ToCharArray();
            string _letter = "";
            int _number = 0;
            foreach (var _item in _chars)
            {
                if (!IsNumeric(_item.ToString(), ref _number))
                {
                    _letter = _letter + _item.ToString();
                }
            }
            IDocElemValue _nextLetter = NextValueOfLetter(new DocElemValue(_letter), false);
            // The current number is recovered as the incremented number minus one instead of being
            // parsed again.
            _letter = (Convert.ToInt32(_docElemValue.Value) - 1).ToString() + _nextLetter.Value;
            _nextLetter = new DocElemValue(_letter);

            _possibleDocElemValues.Add(_docElemValue);
            _possibleDocElemValues.Add(_nextLetter);
            return _possibleDocElemValues;
        }

        public static List<IDocElemValue> NextValuesOfRomanDigitLetter(IDocElemValue value)
        {
            List<IDocElemValue> _possibleDocElemValues = new List<IDocElemValue>();
            IDocElemValue _docElemValue = NextValueOfRomanDigitLetter(value);
            string _value = value.Value;
            char[] _chars = _value.ToCharArray();
            string _letter = "";
            string _rest = "";
            foreach (var _item in _chars)
            {
                if (_item.ToString() != "M" && _item.ToString() != "D" && _item.ToString() != "C" && _item.ToString() != "L" && _item.ToString() != "X" && _item.ToString() != "V" && _item.ToString() != "I")
                {
                    _letter = _letter + _item.ToString();
                }
                else
                {
                    _rest = _rest + _item.ToString();
                }
            }
            IDocElemValue _nextLetter = NextValueOfLetter(new DocElemValue(_letter), false);
            _letter = _rest + _nextLetter.Value;
            _nextLetter = new DocElemValue(_letter);

            _possibleDocElemValues.Add(_docElemValue);
            _possibleDocElemValues.Add(_nextLetter);
            return _possibleDocElemValues;
        }

        /// <summary>
        /// Advances the last character along the sequence in the switch, which skips q, v and x and
        /// continues z with "za". Earlier characters are kept, so "ab" becomes "ac" and "az"
        /// becomes "aza". An empty value starts at lowercase "a" whatever upperLetter says, and a
        /// character not in the switch comes back unchanged.
        /// </summary>
        public static IDocElemValue NextValueOfLetter(IDocElemValue value, bool upperLetter)
        {
            string _value = value.Value;
            if (string.IsNullOrEmpty(_value))
            {
                return new DocElemValue("a");
            }
            if (_value.Length == 1)
            {
                // Lowercased for the lookup so uppercase input is accepted; the case of the result
                // follows upperLetter alone.
                string _letter = _value.ToLower();
                string _returnLetter = _letter;

                switch (_letter)
                {
                    case "a": _returnLetter = "b"; break;
                    case "b": _returnLetter = "c"; break;
                    case "c": _returnLetter = "d"; break;
                    case "d": _returnLetter = "e"; break;
                    case "e": _returnLetter = "f"; break;
                    case "f": _returnLetter = "g"; break;
                    case "g": _returnLetter = "h"; break;
                    case "h": _returnLetter = "i"; break;
                    case "i": _returnLetter = "j"; break;
                    case "j": _returnLetter = "k"; break;
                    case "k": _returnLetter = "l"; break;
                    case "l": _returnLetter = "m"; break;
                    case "m": _returnLetter = "n"; break;
                    case "n": _returnLetter = "o"; break;
                    case "o": _returnLetter = "p"; break;
                    case "p": _returnLetter = "r"; break;
                    case "r": _returnLetter = "s"; break;
                    case "s": _returnLetter = "t"; break;
                    case "t": _returnLetter = "u"; break;
                    case "u": _returnLetter = "w"; break;
                    case "w": _returnLetter = "y"; break;
                    case "y": _returnLetter = "z"; break;
                    case "z": _returnLetter = "za"; break;
                }
                return new DocElemValue(upperLetter ? _returnLetter.ToUpper() : _returnLetter.ToLower());
            }
            else
            {
                string _lastValue = _value.Substring(_value.Length - 1, 1);
                return new DocElemValue(_value.Substring(0, _value.Length - 1) + NextValueOfLetter(new DocElemValue(_lastValue), upperLetter).Value);
            }
        }

        /// <summary>
        /// Converts to an integer, adds one and converts back, so "XIV" (14) gives "XV". Empty
        /// input, or a conversion result of zero or less, starts at "I".
        /// </summary>
        public static IDocElemValue NextValueOfRomanDigit(IDocElemValue value)
        {
            string _value = value.Value;
            if (string.IsNullOrEmpty(_value))
            {
                return new DocElemValue("I");
            }
            else
            {
                int _number = RomanToArabicNumeral(_value);
                if (_number > 0)
                {
                    _number = _number + 1;
                    return new DocElemValue(ArabicToRoman(_number));
                }
                else
                {
                    return new DocElemValue("I");
                }
            }
        }

        /// <summary>
        /// Increments the leading run of uppercase Roman letters, so "IVa" gives "V". A value with
        /// no leading Roman letter, or an empty value, gives "I"; lowercase letters end the run
        /// because only uppercase ones are compared.
        /// </summary>
        public static IDocElemValue NextValueOfRomanDigitLetter(IDocElemValue value)
        {
            string _value = value.Value;
            if (!string.IsNullOrEmpty(_value))
            {
                char[] _chars = _value.ToCharArray();
                string _digit = "";
                foreach (var item in _chars)
                {
                    if (item.ToString() != "M" && item.ToString() != "D" && item.ToString() != "C" && item.ToString() != "L" && item.ToString() != "X" && item.ToString() != "V" && item.ToString() != "I")
                    {
                        break;
                    }
                    else
                    {
                        _digit = _digit + item.ToString();
                    }
                }
                if (!string.IsNullOrEmpty(_digit))
                {
                    return NextValueOfRomanDigit(new DocElemValue(_digit));
                }
                else
                {
                    return new DocElemValue("I");
                }
            }
            else
            {
                return new DocElemValue("I");
            }
        }

        public static int RomanToArabicNumeral(string romanNumeral)
        {
            Dictionary<Char, int> _romanNumeralLetters =
                    new Dictionary<Char, int>();

            _romanNumeralLetters.Add('M', 1000);
            _romanNumeralLetters.Add('D', 500);
            _romanNumeralLetters.Add('C', 100);
            _romanNumeralLetters.Add('L', 50);
            _romanNumeralLetters.Add('X', 10);
            _romanNumeralLetters.Add('V', 5);
            _romanNumeralLetters.Add('I', 1);

            romanNumeral = romanNumeral.ToUpper();
            Int32 arabicNumeral = 0;

            for (int i = 1; i < romanNumeral.Length; i++)
            {
                if (_romanNumeralLetters[romanNumeral[i - 1]] <
                    _romanNumeralLetters[romanNumeral[i]])
                {
                    arabicNumeral -= _romanNumeralLetters[romanNumeral[i - 1]];
                }
                else
                {
                    arabicNumeral += _romanNumeralLetters[romanNumeral[i - 1]];
                }
            }

            arabicNumeral += _romanNumeralLetters[romanNumeral[romanNumeral.Length - 1]];

            return arabicNumeral;
        }

        /// <summary>
        /// Writes one decimal digit with the given symbols for one, five and ten of that place. 4
        /// becomes one+five, 9 becomes one+ten, and 6 to 8 become five followed by ones, so
        /// Paste(7, "X", "L", "C") gives "LXX". Zero, and any value above 9, falls through every
        /// branch to an empty string.
        /// </summary>
        public static string Paste(int num, string one, string five, string ten)
        {
            string s = "";

            if (num < 4)
            {
                for (int i = 1; i <= num; i++)
                {
                    s += one;
                }
            }

            if (num == 4)
            {
                s = one + five;
            }

            if (num == 5)
            {
                s = five;
            }

            if (num > 5 && num < 9)
            {
                s = five;
                for (int i = 1; i <= num - 5; i++)
                {
                    s += one;
                }
            }

            if (num == 9)
            {
                s = one + ten;
            }

            return s;
        }

        /// <summary>
        /// Starts with M when the number is 1000 or more, then passes the hundreds, tens and units
        /// digits to Paste with that place's symbols, reducing the number after each step. Example:
        /// 14 has no hundreds, its tens digit 1 gives "X" and the remaining 4 gives "IV", so the
        /// result is "XIV". Zero or negative input gives an empty string.
        /// </summary>
        public static string ArabicToRoman(int arabicNumeral)
        {
            string r = "";

            if (arabicNumeral / 1000 > 0)
            {
                for (int i = 1; i <= arabicNumeral / 1000; arabicNumeral %= 1000, i++)
                {
                    r += "M";
                }
            }

            if (arabicNumeral / 100 > 0)
            {
                r += Paste(arabicNumeral / 100, "C", "D", "M");
                arabicNumeral %= 100;
            }

            if (arabicNumeral / 10 > 0)
            {
                r += Paste(arabicNumeral / 10, "X", "L", "C");
                arabicNumeral %= 10;
            }

            if (arabicNumeral > 0)
            {
                r += Paste(arabicNumeral, "I", "V", "X");
            }

            return r;
        }
    }
}
