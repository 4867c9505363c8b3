/*
 * Parses legal act titles by trying a list of regular expressions from the patterns provider and
 * building the result from the named groups of the first acceptable match. Each public entry first
 * cuts footnote marks, replaces non-breaking spaces and corrects listed misspellings, and any
 * exception turns into a null result. All matching goes through the one IRegexProvider field: each
 * Initialize sets the text and pattern that the following Match and group reads use, so these
 * calls must keep their order. The relation path first derives subject, relation and type
 * sub-patterns from the text itself, then hands them to the provider to build the full patterns.
 */
using Solmeren.Common;
using Solmeren.Common.ActiveObjects;
using Solmeren.Common.Enumerations;
using Solmeren.Domain.LegalActs;
using Solmeren.Domain.LegalActs.Model;
using Solmeren.Domain.LegalActs.Providers;
using Solmeren.Domain.Providers;
using Solmeren.Domain.Struct;
using Solmeren.Spartakus.Services.Models;
using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Solmeren.Domain.LegalActs.Parsers
{
    public class LegalActTitleParser_v2 : ILegalActTitleParser_v2
    {
        private readonly ILegalActTitlePattersProvider_v2 _legalActTitlePattersProvider_v2;
        private readonly ILegalActTypeProvider _legalActTypeProvider;
        private readonly IRegexProvider _regex;

        /// <summary>
        /// All three dependencies are required; a null one throws ArgumentNullException naming that
        /// parameter.
        /// </summary>
        public LegalActTitleParser_v2(ILegalActTypeProvider legalActTypeProvider, IRegexProvider regex
            , ILegalActTitlePattersProvider_v2 legalActTitlePattersProvider_v2)
        {
            if (legalActTypeProvider == null)
                throw new ArgumentNullException("legalActTypeProvider");
            if (regex == null)
                throw new ArgumentNullException("regex");

            if (legalActTitlePattersProvider_v2 == null)
                throw new ArgumentNullException("legalActTitlePattersProvider_v2");

            _legalActTitlePattersProvider_v2 = legalActTitlePattersProvider_v2;
            _legalActTypeProvider = legalActTypeProvider;
            _regex = regex;
        }

        public LegalActTitle GetTitle(string title, TitleParseMode mode = TitleParseMode.Full)
        {
            // Only null or empty input returns null here; whitespace-only text goes on to parsing.
            if (string.IsNullOrEmpty(title))
                return null;

            // Any exception during cleanup or parsing is swallowed and gives null, the same result
            // as empty input.
            try
            {
                title = RemoveFootnotes(title);
                title = RemoveNoBreakSpace(title);
                title = RemoveErrors(title);
                // Full patterns are built from an empty list of known legislative bodies.
                var  legislativeBodies = new List<ILegislativeBody>();
                return ParseTitle(title, legislativeBodies, mode);
            }
            catch (Exception )
            {
            }
            return null;
        }

        /// <summary>
        /// Same steps as GetTitle in Full mode, but the caller's known bodies are passed to the
        /// pattern provider.
        /// </summary>
        public LegalActTitle GetTitleWithLegislativeBodies(string title, IEnumerable<ILegislativeBody> legislativeBodies)
        {
            if (string.IsNullOrEmpty(title))
                return null;

            try
            {
                title = RemoveFootnotes(title);
                title = RemoveNoBreakSpace(title);
                title = RemoveErrors(title);
                return ParseTitle(title, legislativeBodies, TitleParseMode.Full);
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Returns the parsed title together with the kind of relation it names, or null when no
        /// relation pattern yields a title.
        /// </summary>
        public LegalActTitleRelationInfo GetRelationFromTitle(string subject)
        {
            if (string.IsNullOrEmpty(subject))
                return null;

            try
            {
                subject = RemoveFootnotes(subject);
                subject = RemoveNoBreakSpace(subject);
                subject = RemoveErrors(subject);
                var legislativeBodies = new List<ILegislativeBody>();
                
                return ParseRelationFromTitle(subject, legislativeBodies);
            }

            catch
            {
            }
            return null;
        }

        private string RemoveErrors(string subject)
        {
            // string.Replace is ordinal and case-sensitive, so only these exact spellings are
            // corrected; the same word in other casing stays as it is.
            subject = subject.Replace("niewazność", "nieważność");
            subject = subject.Replace("stwierdzajace", "stwierdzające");
            subject = subject.Replace("uychwały", "uchwały");
            subject = subject.Replace("uchwaly", "uchwały");
            subject = subject.Replace("stwierzenia", "stwierdzenia");
            subject = subject.Replace("ROZSTRZYGNIECIE", "ROZSTRZYGNIĘCIE");
            subject = subject.Replace("Zarzadzenie", "Zarządzenie");
            subject = subject.Replace("…", "...");
            subject = subject.Replace(" m' ", " ");
            subject = RemoveErrorsInLegalActType(subject);
            return subject;
        }

        private string RemoveErrorsInLegalActType(string title)
        {
            // Only the beginning is compared, in lower case, and the first matching key wins. E.g.
            // "U C H W A Ł A Rady" becomes "uchwała Rady", and the text after the key keeps its
            // casing.
            string titleToLower = title.ToLower();
            var typesToReplace = GetTypesToReplace();
            foreach(var toReplace in typesToReplace)
            {
                if (titleToLower.StartsWith(toReplace.Key))
                {
                    title = string.Format("{0}{1}", toReplace.Value, title.Substring(toReplace.Key.Length));
                    break;
                }
            }
            return title;
        }

        private Dictionary<string, string> GetTypesToReplace()
        {
            return new Dictionary<string, string> {
                {"u c h w a ł a", "uchwała" },
                { "uchwala", "uchwała"},
            };
        }
        private string RemoveFootnotes(string title)
        {
            // After RemoveWhiteChars(true) and Trim, the text is split on single spaces. Each word
            // loses a trailing footnote, and the words are joined again with one space.
            string[] strSource = title.RemoveWhiteChars(true).Trim().Split(' ');
            var sb = new StringBuilder();
            foreach (var item in strSource)
            {
                var result = RemoveFootnote(item);
                if (sb.Length > 0)
                    sb.Append(" ");

                sb.Append(result);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Cuts a trailing footnote mark like "(12)": "Gminy(12)" becomes
        /// "Gminy".
        /// </summary>
        private string RemoveFootnote(string item)
        {
            // Scans backward from just before ")" and cuts at the first "(" that has at least one
            // digit after it. Other characters between do not stop the scan, so "Gminy(1a2)" also
            // becomes "Gminy". The scan stops at index 1, so a word that is only "(12)" is kept.
            if (item[item.Length - 1] == ')')
            {
                bool isDigit = false;
                for (int i = item.Length - 2; i > 0; i--)
                {
                    if (char.IsDigit(item[i]))
                        isDigit = true;
                    else if (isDigit && item[i] == '(')
                        return item.Remove(i);
                }
            }
            return item;
        }

        private string RemoveNoBreakSpace(string title)
        {
            // Turns each U+00A0 into an ordinary space so that patterns built on plain spaces can
            // match.
            title = Regex.Replace(title, @"\u00A0", " ");
            return title;
        }

        private LegalActTitleRelationInfo ParseRelationFromTitle(string title, IEnumerable<ILegislativeBody> legislativeBodies)
        {
            // Reads the subject group at index 1 and the relation group at index 0; each is null
            // when its pattern does not match.
            string subjectPattern = GetSubjectPattern(title, 1);
            string relationPattern = GetRelationPattern(title, 0);
            string typePattern = GetTypePattern(title);

            // The provider builds the full relation patterns from these three derived pieces and
            // the known bodies.
            var titlePatterns = _legalActTitlePattersProvider_v2.GetRealtionInfoFromTitlePatterns(subjectPattern, relationPattern, typePattern, legislativeBodies);
            
            if (titlePatterns != null)
            {
                foreach (var titlePattern in titlePatterns)
                {
                    // The shared regex is re-initialized for each candidate; the first pattern
                    // whose match gives a title with an accepted number wins.
                    _regex.Initialize(title, titlePattern);

                    if (_regex.Match())
                    {
                        var relationInfo = ProcesRelationMatch();
                        if (relationInfo != null)
                            return relationInfo;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Builds an alternation of the type words found in the title. Leading words whose known
        /// type is uchwaleniu or zmiany are skipped until another type is added, after which every
        /// later word is kept, and the last word is always kept. E.g. for the words [zmiany-type,
        /// A, B] the result is "(A)|(B)".
        /// </summary>
        private string GetTypePattern(string title)
        {
            StringBuilder sb = new StringBuilder();
            var pattern = _legalActTitlePattersProvider_v2.GetTypePattern();
            _regex.Initialize(title, pattern);

            if (_regex.Match())
            {
                
                bool isTypeAdded = false;
                for (int i = 0; i < _regex.GetCountGroup(); i++)
                {
                    var type = _regex.GetGroupValue("type", i);
                    var legalActType = _legalActTypeProvider.GetBy(type);
                    if (legalActType == null || legalActType.Enum != CommonShared.Enumerations.LegalActType.uchwaleniu && legalActType.Enum != CommonShared.Enumerations.LegalActType.zmiany || i + 1 >= _regex.GetCountGroup() || isTypeAdded)
                    {
                        isTypeAdded = true;
                        sb.Append("(");
                        sb.Append(type);
                        sb.Append(")");
                        if (i + 1 < _regex.GetCountGroup())
                            sb.Append("|");
                    }
                }
                return sb.ToString();
            }

            return null;
        }

        /// <summary>
        /// Returns the relation group at the given index, or null when the relation pattern does
        /// not match.
        /// </summary>
        private string GetRelationPattern(string title, int index)
        {
            var pattern = _legalActTitlePattersProvider_v2.GetRelationPattern();
            _regex.Initialize(title, pattern);
            if (_regex.Match())
                return _regex.GetGroupValue("relation", index);

            return null;
        }

        /// <summary>
        /// Returns the subject group at the given index, or null when the subject pattern does not
        /// match.
        /// </summary>
        private string GetSubjectPattern(string title, int index)
        {
            var pattern = _legalActTitlePattersProvider_v2.GetSubjectPattern();
            _regex.Initialize(title, pattern);
            if (_regex.Match())
                return _regex.GetGroupValue("subject", index);

            return null;
        }

        private LegalActTitle ParseTitle(string title, IEnumerable<ILegislativeBody> legislativeBodies, TitleParseMode mode)
        {
            var titlePatterns = new List<string>();
            // Modes other than Full and Protocol leave the list empty, so the loop is skipped.
            switch (mode)
            {
                case TitleParseMode.Full: titlePatterns = _legalActTitlePattersProvider_v2.GetFullTitlePatterns(legislativeBodies); break;
                case TitleParseMode.Protocol: titlePatterns = _legalActTitlePattersProvider_v2.GetProtocolPatterns(string.Empty); break;
            }

            // Patterns are tried in provider order. A match is dropped when ProcesTitlesMatch
            // rejects its number, and then the next pattern is tried.
            foreach (var titlePattern in titlePatterns)
            {
                _regex.Initialize(title, titlePattern);

                if (_regex.Match())
                {
                    var legalActTitle = ProcesTitlesMatch();

                    if (legalActTitle != null)
                        return legalActTitle;
                }
            }

            // When no pattern is accepted the result is an empty LegalActTitle, not null; from
            // GetTitle, null comes only from empty input or an exception.
            return new LegalActTitle();
        }

        private LegalActTitleRelationInfo ProcesRelationMatch()
        {
            // The relation group must be read before ProcesTitlesMatch, because its CheckNumber
            // call re-initializes the shared regex with the number text.
            var relation = _regex.GetFirstGroupValue("relation");
            LegalActRelationType? relationType = GetRelationType(relation);

            var title = ProcesTitlesMatch();
            if (title == null)
                return null;
            var titleRelationInfo = new LegalActTitleRelationInfo()
            {
                Title = title,
                Relation = relationType
            };
            return titleRelationInfo;
        }

        private LegalActRelationType? GetRelationType(string name)
        {
            // Compared in lower case with fixed phrases; any other wording returns null, which
            // leaves Relation unset while the title is still returned.
            switch (name.ToLower())
            {
                case "w sprawie zmiany":
                case "zmieniająca":
                case "zmieniające":
                case "zmieniający":
                case "w sprawie o zmianie":
                case "o zmianie":
                    return LegalActRelationType.LegalActChange;

                case "stwierdzające niezgodność":
                case "w sprawie stwierdzenia niezgodności":
                case "w sprawie stwierdzenia nieważności":
                case "stwierdzam nieważność":
                case "stwierdzające nieważność w całości":
                case "stwierdzające nieważność całości":
                case "stwierdzające nieważność części":
                case "stwierdzające nieważność":
                case "stwierdzający nieważność":
                case "w sprawie stwierdzenia nieważność":
                case "stwierdza się nieważność":
                case "stwierdzenia nieważność":
                case "stwierdza nieważność":
                case "uchylające":
                case "uchylająca":
                case "w sprawie uchylenia": return LegalActRelationType.LegalActInvalid;

                case "w sprawie ogłoszenia tekstu jednolitego": 
                case "w sprawie ogłoszenia jednolitego tekstu": return LegalActRelationType.UniformTextAnnouncement;
            }
            return null;
        }

        private LegalActTitle ProcesTitlesMatch()
        {
            var legalActTitle = new LegalActTitle();

            // Every group is read from the current match before CheckNumber re-initializes the
            // regex.
            legalActTitle.Number = _regex.GetFirstGroupValue("number").Trim();
            legalActTitle.Subject = _regex.GetFirstGroupValue("subject").Trim();

            // The "lb" group is the body name; GetLegislativeBody trims it and capitalizes its
            // first letter.
            string legislativeBodyName = _regex.GetFirstGroupValue("lb");
            legalActTitle.LegislativeBody = GetLegislativeBody(legislativeBodyName);

            var type = _regex.GetFirstGroupValue("type");
            legalActTitle.Type = _legalActTypeProvider.GetBy(type);

            // The act date and the valid-from date each come from their own day, month and year
            // groups.
            legalActTitle.Date = GetDateFromGroupValue("date_day", "date_month", "date_year");
            legalActTitle.ValidFrom = GetDateFromGroupValue("valid_from_day", "valid_from_month", "valid_from_year");

            legalActTitle.Signature = _regex.GetFirstGroupValue("signature").Trim();

            // A number that contains one of the provider's forbidden words rejects the whole
            // match, so the caller tries its next pattern.
            if (!CheckNumber(legalActTitle.Number))
            {
                return null;
            }
            return legalActTitle;
        }

        private DateTime? GetDateFromGroupValue(string dateGroupName, string monthGroupName, string yearGroupName)
        {
            string day = _regex.GetFirstGroupValue(dateGroupName).Trim();
            string month = _regex.GetFirstGroupValue(monthGroupName).Trim();
            string year = _regex.GetFirstGroupValue(yearGroupName).Trim();

            return GetDate(day, month, year);
        }

        private bool CheckNumber(string number)
        {
            if (!string.IsNullOrEmpty(number))
            {
                string pattern = _legalActTitlePattersProvider_v2.GetWrongWordsInNumber();
                _regex.Initialize(number, pattern);
                if (_regex.Match())
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The month text matches a Month either by its genitive name, compared in lower case, or
        /// by its number parsed with FastToInteger, and the first Month to match wins. E.g. ("29",
        /// "2", "2020") gives 29 February 2020, since that month has 29 days.
        /// </summary>
        private DateTime? GetDate(string day, string month, string year)
        {
            var iDay = day.FastToInteger();
            var iYear = year.FastToInteger();
            var iMonth = month.FastToInteger();

            Month? m = null;
            if (!string.IsNullOrEmpty(month))
            {
                string mLower = month.ToLower();
                var monthValues = Enum.GetValues(typeof(Month));
                foreach (var monthv in monthValues)
                {
                    var gen = ((Month)monthv).GetGenetiveName().ToLower();
                    if (gen == mLower || ((Month)monthv).ToInt() == iMonth)
                    {
                        m = (Month)monthv;
                        break;
                    }
                }
            }

            // An impossible day like 31 February gives null.
            if (iDay > 0 && m.HasValue && iYear > 0 && iDay <= DateTime.DaysInMonth(iYear, m.ToInt()))
            {
                return new DateTime(iYear, m.ToInt(), iDay);
            }

            return null;
        }

        /// <summary>
        /// Empty or null names give no body; otherwise only Name is set.
        /// </summary>
        private ILegislativeBody GetLegislativeBody(string legislativeBodyName)
        {
            if (!string.IsNullOrEmpty(legislativeBodyName))
            {
                var lb = new LegislativeBody();

                lb.Name = FirstLetterUpper(legislativeBodyName.Trim());
                return lb;
            }
            return null;
        }

        /// <summary>
        /// Capitalizes only the first character, e.g. "rady gminy" becomes "Rady gminy". Empty text
        /// is returned unchanged.
        /// </summary>
        private string FirstLetterUpper(string name)
        {
            if (name.Length > 0)
            {
                name = name[0].ToString().ToUpper() + name.Substring(1);
            }
            return name;
        }
    }
}
