/*
 * Pulls a journal citation out of legal-basis text. GetJournal first isolates a bracketed
 * fragment, wrapping the whole text in parentheses when none is found. It then reads type, year
 * and position from that fragment with separate regexes and stores the fragment as FullText.
 * Number is never set here. A result without type, year and position becomes null.
 */
using System;
using System.Text.RegularExpressions;
using Solmeren.Common.DocumentsRepository.Recognition.LegalBasis;
using CommonShared.Enumerations;

namespace Solmeren.Common.DocumentsRepository.Recognition.Services
{
    public class JournalParser : IJournalParser
    {
        #region const

        /// <summary>
        /// Takes the earliest fragment in parentheses, between slashes, or from an opening brace to
        /// a closing parenthesis. The lazy quantifiers stop at the first closing character.
        /// </summary>
        private const string PATTERN = @"((\(.+?\))|(/.+?/)|({.+?\)))";
        /// <summary>
        /// Year after "z", optionally followed by "r.", "r" or "roku". Group 1 holds the four
        /// digits, so "z 2010 r." gives 2010.
        /// </summary>
        private const string YEAR_PATTERN = @"z\s?(\d{4})\s?((r\.?)|(roku))?";
        /// <summary>
        /// Fallback that takes the first run of four digits anywhere in the fragment.
        /// </summary>
        private const string YEAR_NEWPATTERN = @"(\d{4})";
        /// <summary>
        /// "poz", then any single character, an optional opening parenthesis and up to four digits.
        /// "poz. 123" gives 123.
        /// </summary>
        private const string POSSITION_PATTERN = @"poz.\s?\(?(\d{1,4})";
        /// <summary>
        /// Under IgnorePatternWhitespace, the space inside the character class stays literal, so
        /// "Dz. U." and "DzU" both match.
        /// </summary>
        private const string TYPE_DU_PATTERN = @"(?i)(dz[. ]{0,}U[. ]{0,})(?-i)";
        private const string TYPE_MP_PATTERN = @"(?i)(m[. ]{0,}p[. ]{0,})(?-i)";

        private RegexOptions _regOptions = RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace;

        #endregion

        #region Interface Metods

        public Journal GetJournal(string basisText)
        {
            string journalText = GetJournalText(basisText);

            if (!string.IsNullOrEmpty(journalText))
            {
                Journal result = new Journal();

                result.Type = GetJournalType(journalText);
                result.Year = GetYear(journalText);
                result.Position = GetPosition(journalText);
                result.FullText = journalText;
                //gdy nie udało się wyodrębnić żadnej informacji o dzienniku to nie zwracaj go
                if (result.IsEmpty)
                {
                    return null;
                }

                return result;
            }
            return null;
        }

        #endregion Interface Metods

        #region private Metods

        /// <summary>
        /// With groupValue false, returns the first whole match. With true, returns group 1 of the
        /// first match. No match gives string.Empty.
        /// </summary>
        private string GetByRegex(string text, string pattern, bool groupValue)
        {
            Regex regEx = new Regex(pattern, _regOptions);
            MatchCollection mc = regEx.Matches(text);
            if (mc != null && mc.Count > 0)
            {
                if (!groupValue)
                {
                    return mc[0].Value;
                }
                else 
                {
                    return mc[0].Groups[1].Value.ToString();
                }
               
            }
            return string.Empty;
        }

        /// <summary>
        /// Wrapping the text in parentheses lets PATTERN take the whole text when it has no
        /// brackets. "Dz. U. z 2010 r. poz. 5" then becomes the fragment itself.
        /// </summary>
        private string GetJournalText(string text)
        {
            string journalString = GetByRegex(text, PATTERN, false);
            if (String.IsNullOrEmpty(journalString)) 
            {
                text = String.Format("({0})", text);
                journalString = GetByRegex(text, PATTERN, false);
            }
            return journalString;
        }

        /// <summary>
        /// The group holds at most four digits, so the parsed value lies between 0 and 9999.
        /// </summary>
        private int? GetPosition(string journalText)
        {
            string position = GetByRegex(journalText, POSSITION_PATTERN, true);
            if (position != string.Empty)
            {
                return Convert.ToInt32(position);
            }
            return null;
        }

        /// <summary>
        /// YEAR_PATTERN must run first. The plain four-digit fallback would also match a four-digit
        /// position such as "poz. 1234".
        /// </summary>
        private int? GetYear(string journalText)
        {
            string year = GetByRegex(journalText, YEAR_PATTERN, true);

            if (string.IsNullOrEmpty(year))
            {
                year = GetByRegex(journalText, YEAR_NEWPATTERN, true);
            }

            if (year != string.Empty)
            {
                return Convert.ToInt32(year);
            }
            return null;
        }

        /// <summary>
        /// DU is checked before MP, so a fragment that names both is typed DU. If neither marker is
        /// found, the type is null.
        /// </summary>
        private JournalType? GetJournalType(string journalText)
        {
            string type = GetByRegex(journalText, TYPE_DU_PATTERN, true);
            if (!string.IsNullOrEmpty(type))
            {
                return JournalType.DU;
            }
            else
            {
                type = GetByRegex(journalText, TYPE_MP_PATTERN, true);
                if (!string.IsNullOrEmpty(type))
                {
                    return JournalType.MP;
                }
            }

            return null;
        }

        /// <summary>
        /// When there are no arguments, format is returned as is, so braces in it are never parsed.
        /// </summary>
        private string FormatString(string format, params object[] args)
        {
            string result = format;

            if (!string.IsNullOrEmpty(format) && args != null && args.Length > 0)
            {
                result = String.Format(format, args);
            }

            return result;
        }

        #endregion private Metods
    }
}
