/*
 * Parses a legal act title into a LegalActTitle by running a fixed chain of regular expressions,
 * each on what the earlier steps left of the text. The type is read from the start of the title.
 * Next the date phrase and the text after it become the subject, or, with no date, a regulation
 * phrase does. Then a legislative body name is sought, a leftover regulation phrase is cut, and
 * the number is read from what remains. Number and Subject end as empty strings rather than null,
 * while Type, Date and LegislativeBody may stay unset.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Solmeren.Domain.LegalActs.Model;
using Solmeren.Spartakus.Services.Models;
using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Extensions;

namespace Solmeren.Domain.LegalActs.Parsers
{
    /// <summary>
    /// Holds no resources, so Dispose is empty; the only state is the two evaluator counters.
    /// </summary>
    public class LegalActTitleParser_v3 : ILegalActTitleParser_v3, IDisposable
    {
        #region Fields

        /// <summary>
        /// Group names used to read matches; each must equal a (?&lt;...&gt;) name inside the
        /// pattern methods below.
        /// </summary>
        private const string REGULATION = "Regulation";
        private const string DATE = "Date";
        private const string FULLNUMBER = "FullNumber";
        private const string NUMBER = "Number";
        private const string TYPE = "Type";
        private const string LEGISLATIVEBODY = "LegislativeBody";

        /// <summary>
        /// Guards for the two match evaluators: each acts on its first call only, and nothing in
        /// this class resets them, so that holds per parser instance.
        /// </summary>
        private int LegalActNumberMatchEvaluatorCount;
        private int LegislativeBodyMatchEvaluatorCount;

        #endregion

        #region Methods

        public ILegalActTitle GetLegalActTitle(string title)
        {
            // Null, empty or whitespace-only titles give null instead of an empty LegalActTitle.
            if (title.IsNotNullOrWhiteSpace())
            {
                return getLegalActTitle(title);
            }

            return null;
        }

        public void Dispose()
        {
        }

        #endregion

        #region Private Methods

        private ILegalActTitle getLegalActTitle(string title)
        {
            LegalActTitle legalActTitle = new LegalActTitle();
            // Both flags are computed on the untouched title before anything is cut.
            // matchSuccessGroup builds its Regex without IgnoreCase, so the date flag needs the
            // exact lowercase phrase even though the later date pass ignores case.
            bool isDateMatch = matchSuccessGroup(getLegalActDatePattern(), DATE, title);
            bool isLegislativeBodyMatch = matchSuccessGroup(getLegislativeBodyPattern(), LEGISLATIVEBODY, title);

            // The ^ anchor accepts a type only at the very start of the title.
            Regex regexType = new Regex("^" + GetLegalActTypesPattern(), RegexOptions.IgnoreCase);
            Match matchType = regexType.Match(title);
            if (matchType.IsNotNull() && matchType.Success && matchType.Groups[TYPE].IsNotNull() &&
                matchType.Groups[TYPE].Success)
            {
                // The matched text is turned back into the enum value through its description,
                // then wrapped in the model type.
                legalActTitle.Type = new Solmeren.Domain.LegalActs.Model.LegalActType(matchType.Groups[TYPE].Value.Trim().GetEnumByDescription<CommonShared.Enumerations.LegalActType>());
                // Only the first occurrence, the leading type, is removed so later patterns do not
                // see it.
                title = regexType.Replace(title, string.Empty, 1);
            }

            if (isDateMatch)
            {
                string pattern = getLegalActDatePattern();
                Regex regexDate = new Regex(pattern, RegexOptions.IgnoreCase);
                Match matchCollection = regexDate.Match(title);

                if (matchCollection.Groups[DATE].IsNotNull() && matchCollection.Groups[DATE].Success)
                {
                    legalActTitle.Date = matchCollection.Groups[DATE].Value.Trim().GetDateByName() as DateTime?;
                }

                // The matched date text is used as the split pattern, and every part after the
                // first becomes subject text. E.g. " nr 5 z dnia 1 marca 2020 r. w sprawie X"
                // splits into " nr 5" and " w sprawie X", so Subject becomes "w sprawie X".
                string[] titleParts = Regex.Split(title, matchCollection.Value);

                title = regexDate.Replace(title, string.Empty, 1);
                string legalActSubjectPostfix = "";
                // Index 0, the text before the date, is skipped. With more than two parts, the
                // date text is appended after each odd-indexed part, which joins the pieces the
                // split cut apart.
                for (int i = 1; i < titleParts.Length; i++)
                {
                    if (i%2 != 0 && titleParts.Length > 2)
                    {
                        legalActSubjectPostfix = matchCollection.Value;
                    }
                    else
                    {
                        legalActSubjectPostfix = "";
                    }

                    legalActTitle.Subject = legalActTitle.Subject + titleParts[i].Trim() + legalActSubjectPostfix;
                }

                if (!string.IsNullOrEmpty(legalActTitle.Subject))
                {
                    // Removes the subject from the working title, so the body and number steps
                    // mainly see the text before the date.
                    title = title.Replace(legalActTitle.Subject, string.Empty);
                }
            }
            else
            {
                // Without a date, the subject is the regulation phrase: one whitespace, one of the
                // listed opening words, and everything after it.
                string pattern = getLegalActRegulationPattern();
                Regex regexDate = new Regex(pattern, RegexOptions.IgnoreCase);
                Match matchCollection = regexDate.Match(title);

                if (matchCollection.IsNotNull() && matchCollection.Success)
                {
                    legalActTitle.Subject = matchCollection.Value.Trim();
                    title = regexDate.Replace(title, string.Empty, 1);
                }
            }

            if (isLegislativeBodyMatch)
            {
                string pattern = getLegislativeBodyPattern();
                Regex regexOrgan = new Regex(pattern, RegexOptions.IgnoreCase);
                Match matchCollection = regexOrgan.Match(title);

                if (matchCollection.Groups[LEGISLATIVEBODY].IsNotNull() && matchCollection.Groups[LEGISLATIVEBODY].Success)
                {
                    legalActTitle.LegislativeBody = new LegislativeBody()
                    {
                        NameInGenetive = matchCollection.Groups[LEGISLATIVEBODY].Value.Trim()
                    };

                    title = regexOrgan.Replace(title, string.Empty, 1);
                }


                // When the shortened title held no body, the body may sit inside the subject. A
                // combined body + date + regulation pattern is then matched against the subject,
                // and its groups, when present, replace Date and Subject.
                if (legalActTitle.LegislativeBody == null)
                {
                    pattern = pattern + getLegalActDatePattern() + getLegalActRegulationPattern();
                    regexOrgan = new Regex(pattern, RegexOptions.IgnoreCase);
                    // Subject may be null here, so an empty string is matched instead.
                    matchCollection = regexOrgan.Match(legalActTitle.Subject ?? string.Empty);

                    if (matchCollection.Groups[LEGISLATIVEBODY].IsNotNull() &&
                        matchCollection.Groups[LEGISLATIVEBODY].Success)
                    {
                        legalActTitle.LegislativeBody = new LegislativeBody()
                        {
                            NameInGenetive = matchCollection.Groups[LEGISLATIVEBODY].Value.Trim()
                        };
                    }

                    if (matchCollection.Groups[DATE].IsNotNull() && matchCollection.Groups[DATE].Success)
                    {
                        legalActTitle.Date =
                            matchCollection.Groups[DATE].Value.Trim().GetDateByName() as DateTime?;
                    }

                    if (matchCollection.Groups[REGULATION].IsNotNull() &&
                        matchCollection.Groups[REGULATION].Success)
                    {
                        legalActTitle.Subject = matchCollection.Groups[REGULATION].Value.Trim();
                    }
                }
            }

            // A regulation phrase still left in the title is cut, so it cannot run into the
            // number.
            string patternRegulation = getLegalActRegulationPattern();
            Regex regex2 = new Regex(patternRegulation, RegexOptions.IgnoreCase);
            Match match2 = regex2.Match(title);
            if (match2.IsNotNull() && match2.Success)
            {
                title = regex2.Replace(title, string.Empty, 1);
            }

            string patternNumber = getLegalActNumberPattern();
            Regex regexNumber = new Regex(patternNumber, RegexOptions.IgnoreCase);
            Match matchNumber = regexNumber.Match(title);

            if (matchNumber.IsNotNull() && matchNumber.Success && matchNumber.Groups[NUMBER].IsNotNull() &&
                matchNumber.Groups[NUMBER].Success)
            {
                // Trailing dots are dropped, e.g. " nr XII/45/2020." gives "XII/45/2020".
                legalActTitle.Number = matchNumber.Groups[NUMBER].Value.Trim().TrimEnd('.');
            }

            if (legalActTitle.Number.IsNull())
            {
                legalActTitle.Number = string.Empty;
            }

            if (legalActTitle.Subject.IsNull())
            {
                legalActTitle.Subject = string.Empty;
            }

            return legalActTitle;
        }


        /// <summary>
        /// Match evaluator: on its first call it deletes the first occurrence of the body group
        /// text from the match, using that text as a regex pattern. Later calls return the match
        /// unchanged.
        /// </summary>
        private string LegislativeBodyMatchEvaluator(Match match)
        {
            if (this.LegislativeBodyMatchEvaluatorCount == 0) //So it can not be repeated.
            {
                this.LegislativeBodyMatchEvaluatorCount++;

                string legislativeBody = match.Groups[LEGISLATIVEBODY].Value.Trim();
                string matchText = match.ToString();
                Regex regex = new Regex(legislativeBody);
                return regex.Replace(matchText, string.Empty,
                    1);
            }

            return match.ToString();
        }

        /// <summary>
        /// Match evaluator: on its first call it deletes every occurrence of the FullNumber group
        /// text from the match by plain string replace. Later calls return the match unchanged.
        /// </summary>
        private string legalActNumberMatchEvaluator(Match match)
        {
            if (this.LegalActNumberMatchEvaluatorCount == 0) //So it can not be repeated.
            {
                this.LegalActNumberMatchEvaluatorCount++;

                string fullNumber = match.Groups[FULLNUMBER].Value.Trim();
                string matchText = match.ToString();
                return matchText.Replace(fullNumber,
                    string.Empty);
            }

            return match.ToString();
        }

        /// <summary>
        /// True only when the pattern matches and the named group took part in the match;
        /// case-sensitive apart from any inline (?i).
        /// </summary>
        private bool matchSuccessGroup(string pattern, string groupName, string title)
        {
            Regex regexDate = new Regex(pattern);
            Match matchCollection = regexDate.Match(title);

            if (matchCollection.IsNotNull() && matchCollection.Success && matchCollection.Groups[groupName].IsNotNull() &&
                    matchCollection.Groups[groupName].Success)
            {
                return true;
            }

            return false;
        }

        private string getLegalActRegulationPattern()
        {
            // Each alternative must follow a whitespace, and ".+" then takes everything to the
            // end, so the group covers the whole rest of the text.
            return
           "(?<Regulation>\\s((do\\sPorozumienia)|(z\\sprzebiegu)|(zestawienie)|(z\\sdziałalności)|(w\\sSzprotawie)|(w\\sprzedmiocie)|(o\\s)|(w\\ssprawie)|(zawarte)|(z\\swykonania)|(o\\swynikach)|(o\\ssprostowaniu)|(o\\szmianie)|(zmieniająca)|(zmieniające)|(zatwierdzające)|(zatwierdzająca)).+)";
        }

        private string getLegalActDatePattern()
        {
            // Matches " z dnia", a one- or two-digit day, one word, a four-digit year, an optional
            // space and "r."; the leading whitespace is part of the match.
            return
                "(?<Date>\\sz\\sdnia\\s[0-9]{1,2}\\s\\w+\\s[0-9]{4}\\s?r\\.)";
        }

        private string getLegalActNumberPattern()
        {
            // Needs whitespace, "nr" and more whitespace, with an optional "sygn. ". The Number
            // class also takes spaces, slashes, dots and parentheses, so it can run over several
            // words.
            return "(?<FullNumber>\\s+nr\\s+(sygn. )?(?<Number>[\\w\\\\/(\\.)?\\s\\(\\)-]+))";

        }

        private string getLegislativeBodyPattern()
        {
            // Optional whitespace, then one of the listed words, with case ignored from the inline
            // (?i) onward. A greedy run of word characters, whitespace and the listed punctuation
            // follows, so the group lasts until the first character outside that class.
            return
                "(?<LegislativeBody>(\\s+)?(?i)((Związku)|(Gminy)|(Komisji)|(Przewodnicząc)|(POMIĘDZY\\sGMINĄ)|(Miejskiej)|(DO\\sPOROZUMIENIA\\sMIĘDZYGMINNEGO)|(Izby)|(Powiatu)|(Miasta)|(Gminnej)|(Rady)|(Sejmiku)|(Regionaln)|(Burmistrz)|(Zarząd)|(Zgromadzenia)|(Komendanta)|(Prezydenta)|(Burmistrza)|(Wójt)|(Wojewody)|(Starosty)|(Prezesa)|(Powiatowego)|(Dyrektora)|(Kolegium)|(Wojewódz)|(Marszałka)|(Powiatowej)|(Komisarza))[\\w\\s\\.-;-\\\\/]+)";
        }

        /// <summary>
        /// Builds "(?&lt;Type&gt;(A)|(B)...)" from every LegalActType description, with spaces
        /// turned into \s. Descriptions that contain a space are ordered first, so a multi-word
        /// type is tried before a single word it may begin with.
        /// </summary>
        private string GetLegalActTypesPattern()
        {
            string pattern = string.Empty;
            var legalActTypes =
                TypeExtensions
                    .GetEnumTable<CommonShared.Enumerations.LegalActType>(typeof (CommonShared.Enumerations.LegalActType))
                    .OrderByDescending(x => x.GetDescription().Contains(' '));
            foreach (var legalActType in legalActTypes)
            {
                if (pattern.IsNotNullOrEmpty())
                {
                    pattern += "|";
                }

                pattern += StringExtensions.FormatString("({0})", legalActType.GetDescription().Replace(" ", @"\s"));
            }

            return StringExtensions.FormatString("(?<{0}>{1})", TYPE, pattern);
        }

        #endregion
    }
}
