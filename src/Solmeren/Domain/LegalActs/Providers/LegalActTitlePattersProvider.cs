/*
 * Generates regular-expression strings that recognise Polish legal act titles and the relation
 * phrases (amending, repealing, consolidated text) that refer to another act. For every
 * LegalActType value a type pattern is joined with each sub-pattern sequence built from the
 * number, legislative-body, date and subject pieces, whose named groups use the public name
 * constants. Full-title patterns are anchored with '^', and relation patterns are prefixed with a
 * relation group. Both lists are reversed before return, so patterns for later enum values come
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CommonShared.Enumerations;
using CommonShared.Extensions;

namespace Solmeren.Domain.LegalActs.Providers
{
    public class LegalActTitlePattersProvider : ILegalActTitlePattersProvider
    {
        private const string TYPE_PREFIX_PATTERN = @"(?i)(?<" + TYPE + @">";
        private const string TYPE_POSTFIX_PATTERN = @")(?-i)";
        /// <summary>
        /// Matches ' Nr ' in any case and captures letters, digits, commas, slashes and dots, e.g.
        /// ' Nr XII/123/2015' captures 'XII/123/2015'.
        /// </summary>
        private const string NUMBER_PATTERN = @"(?i)\sNr\s(?<" + NUMBER + @">[a-zA-Z0-9,/,\.]{1,})(?-i)";
        /// <summary>
        /// \p{L} accepts any Unicode letter, including Polish diacritics; the group may also be
        /// empty.
        /// </summary>
        private const string LEGISLATIVE_BODY_PATTERN = @"(?<" + LEGISLATIVE_BODY + @">([\p{L}\s\.'\-]{0,}))";
        private const string LEGISLATIVE_BODY_WITH_FOOTNOTE_PATTERN = @"(?<" + LEGISLATIVE_BODY + @">([\p{L}\s\.'\-]{0,}))(1\))";
        /// <summary>
        /// Matches ' z dnia ', a day 1–31 with an optional leading zero, a genitive month name, a
        /// four-digit year and 'r.' or 'roku', e.g. ' z dnia 19 listopada 2015 r.'.
        /// </summary>
        private const string DATE_PATTERN = @"(?i)(\sz dnia\s)(?<" + DATE_DAY + @">([0]?[1-9]|[1|2][0-9]|[3][0|1]))\s?(?<" + DATE_MONTH + @">(stycznia|lutego|marca|kwietnia|maja|czerwca|lipca|sierpnia|września|października|listopada|grudnia))\s?(?<" + DATE_YEAR + @">([0-9]{4}))\s?(r\.|roku)(?-i)";
        /// <summary>
        /// The subject group takes the matched phrase plus all remaining text, since the postfix
        /// appends .{0,}.
        /// </summary>
        public const string SUBJECT_PREFIX_PATTERN = @"\s?((?i)(?<" + SUBJECT + @">((";
        public const string SUBJECT_POSTFIX_PATTERN = @").{0,})))";
        private const string RELATION_PATTERN = @"(w sprawie zmiany)|(zmieniająca)|(zmieniające)|(zmieniający)|(o zmianie)|(stwierdzające niezgodność)|(w sprawie stwierdzenia niezgodności)|(w sprawie stwierdzenia nieważności)|(stwierdzam nieważność)|(stwierdzające nieważność)|(uchylające)|(uchylająca)|(w sprawie uchylenia)|(w sprawie ogłoszenia tekstu jednolitego)|(w sprawie ogłoszenia jednolitego tekstu)";
        public const string SUBJECT_PATTERN = @"(w sprawie zmiany)|(zmieniająca)|(zmieniające)|(zmieniający)|(o zmianie)|(stwierdzające niezgodność)|(w sprawie stwierdzenia niezgodności)|(w sprawie stwierdzenia nieważności)|(stwierdzam nieważność)|(stwierdzające nieważność)|(uchylające)|(uchylająca)|(w sprawie uchylenia)|(w sprawie ogłoszenia tekstu jednolitego)|(w sprawie ogłoszenia jednolitego tekstu)|(w sprawie)|(z wykonania)|(korekta)";
        private const string RELATION_TYPE_PREFIX_PATTERN = @"(?i)(?<" + RELATION + @">(";
        /// <summary>
        /// Closes the relation group and lets at most one character follow before the type name.
        /// </summary>
        private const string RELATION_TYPE_POSTFIX_PATTERN = @"))(?-i).{0,1}";

        public const string NUMBER = "number";
        public const string TYPE = "type";
        public const string LEGISLATIVE_BODY = "lb";
        public const string SUBJECT = "subject";
        public const string DATE_DAY = "date_day";
        public const string DATE_MONTH = "date_month";
        public const string DATE_YEAR = "date_year";
        public const string RELATION = "relation";

        public IEnumerable<string> GetFullTitlePatterns()
        {
            return GetTitlePatterns(GetLegalActNameInNominative, "^");
        }

        public IEnumerable<string> GetRealtionInfoPatterns()
        {
            // The resulting pattern needs a relation phrase such as 'zmieniająca', then at most
            // one character, then the act type.
            var prefix = string.Format("{0}{1}{2}", RELATION_TYPE_PREFIX_PATTERN, RELATION_PATTERN, RELATION_TYPE_POSTFIX_PATTERN);

            var relationInfoPatterns = GetTitlePatterns(GetLegalActNameToRelation, prefix).ToList();

            return relationInfoPatterns;
        }

        private string GetLegalActNameInNominative(LegalActType type)
        {
            return type.GetDescription();
        }

        private string GetLegalActNameToRelation(LegalActType type)
        {
            // The type group accepts any of the category, the description or the accusative name.
            return string.Format("(({0})|({1})|({2}))", type.GetCategory(), type.GetDescription(), type.GetAccusativeName());
        }

        private IEnumerable<string> GetTitlePatterns(GetLegalActTypeNameDelegate getLegalActTypeName, string prefix)
        {
            var result = new List<string>();

            var subPatterns = GetSubPatterns();

            foreach (LegalActType type in Enum.GetValues(typeof(LegalActType)))
            {
                var typePattern = prefix + TYPE_PREFIX_PATTERN + getLegalActTypeName(type).ToLower() + TYPE_POSTFIX_PATTERN;

                foreach (var subPattern in subPatterns)
                {
                    var pattern = string.Format("({0}{1})", typePattern, subPattern);
                    result.Add(pattern);
                }
            }

            result.Reverse();

            return result;
        }

        private IEnumerable<string> GetSubPatterns()
        {
            // Same text as SUBJECT_PREFIX_PATTERN + SUBJECT_PATTERN + SUBJECT_POSTFIX_PATTERN;
            // this local constant hides the class constant of the same name, so editing those
            // class constants does not change the patterns built here.
            const string SUBJECT_PATTERN = @"\s?((?i)(?<" + SUBJECT + @">(((w sprawie zmiany)|(zmieniająca)|(zmieniające)|(zmieniający)|(o zmianie)|(stwierdzające niezgodność)|(w sprawie stwierdzenia niezgodności)|(w sprawie stwierdzenia nieważności)|(stwierdzam nieważność)|(stwierdzające nieważność)|(uchylające)|(uchylająca)|(w sprawie uchylenia)|(w sprawie ogłoszenia tekstu jednolitego)|(w sprawie ogłoszenia jednolitego tekstu)|(w sprawie)|(z wykonania)|(korekta)).{0,})))";

            var items = new List<string> { NUMBER_PATTERN, LEGISLATIVE_BODY_PATTERN, DATE_PATTERN, SUBJECT_PATTERN };
            var collectionSizes = Enumerable.Range(1, items.Count());

            // Concatenates, for sizes 1 to 4, whatever Combinations() yields from that many copies
            // of items; each yielded sequence is then joined into one string.
            var combinations = collectionSizes.Aggregate(
                                                         Enumerable.Empty<IEnumerable<string>>(),
                                                         (acc, i) => acc.Concat(Enumerable.Repeat(items, i).Combinations())
                                                    );

            // As an iterator, this body runs anew each time GetTitlePatterns enumerates
            // subPatterns, that is once per legal act type.
            foreach (var combination in combinations)
            {
                var sb = new StringBuilder();
                foreach (var pattern in combination)
                {
                    sb.Append(pattern);
                }
                yield return sb.ToString();
            }

        }

        private delegate string GetLegalActTypeNameDelegate(LegalActType type);
    }
}
