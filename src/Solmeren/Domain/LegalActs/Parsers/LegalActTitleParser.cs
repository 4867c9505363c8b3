/*
 * Parses an act title string into an ILegalActTitle, or into a title plus a relation type, by
 * regular-expression matching. Both public methods strip footnote markers and no-break spaces,
 * then try each pattern from the patterns provider in order through the injected IRegexProvider.
 * The first match wins, and its named groups fill number, subject, legislative body, type and
 * date. Every group read follows the Initialize and Match calls made on the same shared _regex
 * instance. Exceptions anywhere in parsing are swallowed and reported as null.
 */
using Solmeren.Common.Enumerations;
using Solmeren.Domain.LegalActs.Model;
using Solmeren.Domain.LegalActs.Providers;
using Solmeren.Domain.Providers;
using CommonShared;
using CommonShared.Enumerations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Solmeren.Common;

namespace Solmeren.Domain.LegalActs.Parsers
{
    public class LegalActTitleParser : ILegalActTitleParser
    {
        /// <summary>
        /// Shared by every parse in this instance; the group reads in ProcesTitlesMatch and
        /// ProcesRelationMatch use whatever the last Initialize and Match left in it.
        /// </summary>
        protected readonly IRegexProvider _regex; 
        protected readonly ILegalActTypeProvider _legalActTypeProvider;
        private readonly ILegalActTitlePattersProvider _legalActTitlePattersProvider;

        #region Konstruktor

        public LegalActTitleParser(ILegalActTypeProvider legalActTypeProvider, IRegexProvider regex, ILegalActTitlePattersProvider legalActTitlePattersProvider)
        {
            if (legalActTypeProvider == null)
                throw new ArgumentNullException("legalActTypeProvider");

            if (regex == null)
                throw new ArgumentNullException("regex");

            if (legalActTitlePattersProvider == null)
                throw new ArgumentNullException("legalActTitlePattersProvider");

            _legalActTitlePattersProvider = legalActTitlePattersProvider;
            _regex = regex;
            _legalActTypeProvider = legalActTypeProvider;
        }

        #endregion Konstruktor

        #region ILegalActTitleParser Members

        /// <summary>
        /// try create legal act title structure from string
        /// </summary>
        public ILegalActTitle GetTitle(string title, IEnumerable<ILegislativeBody> legislativeBodies)
        {
            if (string.IsNullOrEmpty(title))
                return null;

            // Exceptions give null, while a title that no pattern matches gives an empty
            // LegalActTitle from ParseTitle, so null here does not mean merely unmatched.
            try
            {
                title = RemoveFootnotes(title);
                title = RemoveNoBreakSpace(title);
                 
                ILegalActTitle legalActTitle = ParseTitle(title, legislativeBodies); 
                return legalActTitle;
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Tries to create legal act title and relation info from title
        /// </summary>
        public ILegalActTitleRelationInfo GetRelation(string subject, IEnumerable<ILegislativeBody> legislativeBodies)
        {
            // Only null is rejected before parsing; here a failed match also ends as null, since
            // ParseRelation returns null.
            if (subject == null)
                return null;

            try
            {
                subject = RemoveFootnotes(subject);
                subject = RemoveNoBreakSpace(subject);
                return ParseRelation(subject, legislativeBodies);
            }
            catch (Exception)
            {
            }

            return null;
        }

        #endregion ILegalActTitleParser Members

        private string RemoveNoBreakSpace(string title)
        {
            // Turns each U+00A0 into a plain space so that patterns written with ordinary spaces
            // can match.
            title = Regex.Replace(title, @"\u00A0", " "); 

            return title;
        } 

        private string RemoveFootnotes(string title)
        {
            string[] splitedTitle = title.RemoveWhiteChars(true).Trim().Split(' ');
            StringBuilder sb = new StringBuilder();

            foreach (string item in splitedTitle)
            {

                var itemWithoutFootnote = RemoveFootnote(item);
                
                if (sb.Length > 0)
                    sb.Append(" ");

                sb.Append(itemWithoutFootnote);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Strips a trailing footnote marker made of digits and ')' from one word, scanning left
        /// from the character before ')'. After at least one digit, the first non-digit ends the
        /// marker, and a '(' there is removed too. So "word1)" and "word(2)" both become "word".
        /// "(12)" stays whole because index 0 is never examined, and "word)" stays whole because it
        /// has no digit.
        /// </summary>
        private static string RemoveFootnote(string item)
        {
            if (item[item.Length - 1] == ')')
            {
                bool numberFlag = false;

                for (int i = item.Length - 2; i > 0; i--)
                {
                    if (char.IsDigit(item[i]))
                    {
                        numberFlag = true;
                        continue;
                    }

                    if (numberFlag && !char.IsDigit(item[i]))
                    {
                        return item.Remove(item[i] == '(' ? i : i + 1);
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// No pattern list gives null, but no matching pattern gives a LegalActTitle with every
        /// field unset.
        /// </summary>
        private ILegalActTitle ParseTitle(string title, IEnumerable<ILegislativeBody> legislativeBodies)
        { 
            var patterns = _legalActTitlePattersProvider.GetFullTitlePatterns();
            if (patterns == null)
                return null;

            foreach (var pattern in patterns)
            {
                _regex.Initialize(title, pattern);
                bool match = _regex.Match();
                if (match)
                {
                    ILegalActTitle legalActTitle = ProcesTitlesMatch(legislativeBodies);
                    return legalActTitle;
                } 
            }

            return new LegalActTitle();
        }

        #region Private

        /// <summary>
        /// Same first-match loop over the relation patterns; a missing list and no match both give
        /// null.
        /// </summary>
        private ILegalActTitleRelationInfo ParseRelation(string title, IEnumerable<ILegislativeBody> legislativeBodies)
        {
            var patterns = _legalActTitlePattersProvider.GetRealtionInfoPatterns();
            if (patterns == null)
                return null;

            foreach (var pattern in patterns)
            {
                _regex.Initialize(title, pattern);
                bool match = _regex.Match();
                if (match)
                {
                    ILegalActTitleRelationInfo relationInfo = ProcesRelationMatch(legislativeBodies);
                    return relationInfo;
                }
            }

            return null;
        }

        private ILegalActTitleRelationInfo ProcesRelationMatch(IEnumerable<ILegislativeBody> legislativeBodies)
        {
            // Title and relation are both read from the match ParseRelation just made.
            ILegalActTitle legalActTitle = ProcesTitlesMatch(legislativeBodies);

            string relation = _regex.GetFirstGroupValue("relation");
            LegalActRelationType? relationType = GetRelationType(relation);

            var legalActRelationInfo = new LegalActTitleRelationInfo { Title = legalActTitle, Relation = relationType };
            return legalActRelationInfo;
        }

        /// <summary>
        /// Compares the phrase, lower-cased with the current culture, against fixed phrases grouped
        /// into Change, Repeal and Unified. Any other wording, even with an extra space, gives
        /// null. A null name throws on ToLower, which GetRelation's catch turns into null.
        /// </summary>
        private LegalActRelationType? GetRelationType(string name)
        {
            switch (name.ToLower())
            {
                case "w sprawie zmiany":
                case "zmieniająca":
                case "zmieniające":
                case "zmieniający":
                case "o zmianie":
                    return LegalActRelationType.Change;

                case "stwierdzające niezgodność":
                case "w sprawie stwierdzenia niezgodności":
                case "w sprawie stwierdzenia nieważności":
                case "stwierdzam nieważność":
                case "stwierdzające nieważność całości":
                case "stwierdzające nieważność":
                case "uchylające":
                case "uchylająca":
                case "w sprawie uchylenia":
                    return LegalActRelationType.Repeal;

                case "w sprawie ogłoszenia tekstu jednolitego":
                case "w sprawie ogłoszenia jednolitego tekstu":
                    return LegalActRelationType.Unified;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Reads the groups number, subject, lb, type, date_day, date_month and date_year; the body
        /// text is resolved against the caller's list and the type text through the type provider.
        /// </summary>
        private ILegalActTitle ProcesTitlesMatch(IEnumerable<ILegislativeBody> legislativeBodies)
        {
            var legalActTitle = new LegalActTitle();

            legalActTitle.Number = _regex.GetFirstGroupValue("number");
            legalActTitle.Subject = _regex.GetFirstGroupValue("subject");

            string legislativeBody = _regex.GetFirstGroupValue("lb");
            legalActTitle.LegislativeBody = GetLegislativeBody(legislativeBody, legislativeBodies);

            string type = _regex.GetFirstGroupValue("type");
            legalActTitle.Type = _legalActTypeProvider.GetBy(type);

            string dayMatch = _regex.GetFirstGroupValue("date_day");
            string monthMatch = _regex.GetFirstGroupValue("date_month");
            string yearMatch = _regex.GetFirstGroupValue("date_year");
            legalActTitle.Date = GetDate(dayMatch, monthMatch, yearMatch);

            return legalActTitle;
        }

        /// <summary>
        /// The month is written as a Polish genitive name, for example "12 marca 2010" gives day
        /// 12, March and year 2010. Any missing or unknown part gives null, and so does an impossible
        /// date such as 31 February.
        /// </summary>
        private DateTime? GetDate(string day, string month, string year)
        {
            int d = day.ToInt();
            int y = year.ToInt();
            Month? m = null;

            // Takes the first Month whose genitive name equals the matched text after lower-casing
            // both; no match leaves m null.
            foreach (Month tmp in Enum.GetValues(typeof(Month)))
            {
                if (!string.IsNullOrEmpty(month) && tmp.GetGenitiveName().ToLower() == month.ToLower())
                {
                    m = tmp;
                    break;
                }
            }

            // Checking the day against DaysInMonth first makes an impossible date return null
            // rather than let the DateTime constructor throw. A year above 9999 still throws
            // inside DaysInMonth, so the public method returns null for the whole title.
            if (d > 0 && m != null && y > 0 && d <= DateTime.DaysInMonth(y, m.ToInt()))
                return new DateTime(y, m.ToInt(), d);
            
            return null;
        }

        /// <summary>
        /// Trims and lower-cases only the matched text, then returns the first body whose
        /// lower-cased NameInGenetive equals it. Empty text, a null list or no equal name gives
        /// null.
        /// </summary>
        private ILegislativeBody GetLegislativeBody(string legislativeBodyNameInGenetive, IEnumerable<ILegislativeBody> legislativeBodies)
        {
            if (!string.IsNullOrEmpty(legislativeBodyNameInGenetive) && legislativeBodies != null)
            {
                var name = legislativeBodyNameInGenetive.ToLower().Trim();

                ILegislativeBody legislativeBody =
                    legislativeBodies.Where(lb => lb.NameInGenetive.ToLower() == name).FirstOrDefault();
                return legislativeBody;
            }

            return null;
        }

        #endregion Private
    }
}
