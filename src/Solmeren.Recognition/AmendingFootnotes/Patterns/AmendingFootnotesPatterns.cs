/*
 * Builds regular-expression source strings for amending footnotes by concatenating smaller
 * fragments, some taken from LegalActInfoPatterns. Every property is expression-bodied, so each
 * access rebuilds its string with a new StringBuilder. The Append order fixes the order in which
 * parts must appear in the footnote text, and callers read the named groups such as REGULATION,
 * STATUS, ACT_TYPE, JOURNAL_ADDRESS and FROM_DATE. Because composites reuse fragments, one group
 * name can occur twice in a pattern; .NET merges such groups, and Group.Value returns the last
 * capture.
 */
namespace Solmeren.Recognition.AmendingFootnotes.Patterns
{
    public static class AmendingFootnotesPatterns
    {
        /// <summary>
        /// DATE_2 is either 8 to 10 digits, dots or dashes, e.g. 12.03.2020, or a day, a Polish
        /// month name and a four-digit year, e.g. 5 marca 2019.
        /// </summary>
        public static string DatePattern =>
            @"(?<DATE_2>[0-9\.\-]{8,10}|[0-9]{1,2}\s+(stycznia|lutego|marca|kwietnia|maja|czerwca|lipca|sierpnia|września|października|listopada|grudnia)\s*[0-9]{4})";

        /// <summary>
        /// The r. suffix is required: 5 marca 2019 r. matches, while 5 marca 2019 alone does not.
        /// </summary>
        public static string DateWithYearPattern =>
            new System.Text.StringBuilder(DatePattern).Append(@"\s*(r\.)").ToString();

        /// <summary>
        /// FROM_DATE wraps both alternatives, the optional z and dniem form and the od form, so
        /// either one fills the group; DateWithYearPattern is included twice, putting DATE_2 in the
        /// pattern twice.
        /// </summary>
        public static string FromDatePattern => new System.Text.StringBuilder(@"(?<FROM_DATE>(z)?\s*(dniem)?\s*(").Append(DateWithYearPattern).Append(@"|(przystąpienia|uzyskania).+?)|od\s*(dnia)?\s*").Append(DateWithYearPattern).Append(")").ToString();

        /// <summary>
        /// Because FromDatePattern is nested here, one match fills VALID_FROM_DATE and FROM_DATE
        /// together, and [^\d]+ lets any digit-free wording sit between the verb and the date.
        /// </summary>
        public static string ValidFromDatePattern =>
            new System.Text.StringBuilder(@"(\s*kt[óo]r[aye]\s+|zmian[ya]\s+wprowadzon[ea][^\d]+)?(?<VALID_FROM_DATE>(weszł[ao]|wchodzi|obowi[aą]zuj[eą])[^\d]+").Append(FromDatePattern).Append(")").ToString();

        /// <summary>
        /// The character class excludes ) so each reference stops at the closing parenthesis; since
        /// the inner group may repeat zero times, empty parentheses also match.
        /// </summary>
        public static string JournalPublicationAddressPattern => @"(?<JOURNAL_ADDRESS>\(\s*(((,\s*)?ze\s+zmian[aą]\s*z\s*)?(MP|M.P.|Dz.|DZ)[a-zA-Z\.\s0-9\,]+)*\))";

        public static string ArtAdditionalTextPattern => @"(?<ADDITIONAL_TEXT>(otrzymał[a]?\s+oznaczenie\s+dotychczasow(ego|ej)|oznaczenie|(zdanie\s+(wst[eę]pne|ko[nń]cowe))|cz[eę][sś][cć]\s+wsp[oó]lna|wprowadzenie\s+do\s+wyliczenia|dotychczasow[ya]\s+.+\s+oznaczon[yao]\s+jako|.+zmieniony\s+na)\s+)";

        /// <summary>
        /// REGULATION is lazy and STATUS has no leading whitespace, so in art. 5 dodany przez ...
        /// REGULATION captures art. 5 together with its trailing space. The tail accepts an end, a
        /// semicolon, a FROM_DATE clause, or a comma plus VALID_FROM_DATE, and only that last
        /// branch carries its own terminators.
        /// </summary>
        public static string AmendingFootnotePattern =>
            new System.Text.StringBuilder(AmendingFootnoteRegulationPattern).Append(AmendingFootnoteStatusPattern)
                .Append(@"\s+").Append(AmendingFootnoteActTypePattern).Append(@"\s+")
                .Append(Shared.Patterns.LegalActInfoPatterns.dataAktu).Append(@"\s+")
                .Append(JournalPublicationAddressPattern).Append(@"\s*(\.?$|;|").Append(FromDatePattern).Append(@"|,").Append(ValidFromDatePattern)
                .Append(@"($|;|(,\s*tj|\s*ale\s+jako\s+bezprzedmiotowa\s+nie\s+została\s+naniesiona\;)))").ToString();

        /// <summary>
        /// Holds two unit references, REGULATION before STATUS and REGULATION_CHANGED_BY after it;
        /// the lazy TITLE stretches until the optional address, the optional valid-from clause and
        /// a final period or semicolon can match.
        /// </summary>
        public static string AmendingFootnoteZTPPattern =>
            new System.Text.StringBuilder(AmendingFootnoteRegulationPattern)
                .Append(AmendingFootnoteStatusPattern).Append(@"\s+")
                .Append(AmendingFootnoteChangedByRegulationPattern).Append(@"\s+")
                .Append(AmendingFootnoteActTypePattern)
            .Append(@"(\s+").Append(Shared.Patterns.LegalActInfoPatterns.legislativeBodyInGenetiveAfterNumber).Append(")?")
            .Append(@"\s+").Append(Shared.Patterns.LegalActInfoPatterns.dataAktu).Append(@"\s+")
            .Append(AmendingFootnoteActTitlePattern)
            .Append(@"(\s*").Append(JournalPublicationAddressPattern).Append(")?")
            .Append(@"\s*(\,\s+").Append(ValidFromDatePattern).Append(")?")
            .Append(@"(\.?$|;)").ToString();

        /// <summary>
        /// Same shape as AmendingFootnotePattern, minus the REGULATION prefix and the bare
        /// FROM_DATE branch, so a match starts at STATUS.
        /// </summary>
        public static string AmendingFootnoteWithoutRegulationPattern =>
            new System.Text.StringBuilder(AmendingFootnoteStatusPattern)
                .Append(@"\s+").Append(AmendingFootnoteActTypePattern).Append(@"\s+")
                .Append(Shared.Patterns.LegalActInfoPatterns.dataAktu).Append(@"\s+")
                .Append(JournalPublicationAddressPattern).Append(@"\s*(\.?$|;|,").Append(ValidFromDatePattern)
                .Append(@"($|;|(,\s*tj|\s*ale\s+jako\s+bezprzedmiotowa\s+nie\s+została\s+naniesiona\;)))").ToString();

        public static string AmendingFootnoteRegulationPattern => new System.Text.StringBuilder(@"(?<REGULATION>(art|par|§|pkt|lit)(\.|\s+).+?)").ToString();

        /// <summary>
        /// Same body as AmendingFootnoteRegulationPattern under another group name, so both
        /// references can sit in one pattern without being merged.
        /// </summary>
        public static string AmendingFootnoteChangedByRegulationPattern => new System.Text.StringBuilder(@"(?<REGULATION_CHANGED_BY>(art|par|§|pkt|lit)(\.|\s+).+?)").ToString();

        /// <summary>
        /// Alternatives ending in .+? are lazy and grow only until the next fragment can match; the
        /// participle stems need one of y, a or e after them.
        /// </summary>
        public static string AmendingFootnoteStatusPattern =>
            new System.Text.StringBuilder(
                    @"(?<STATUS>(został\s+)?(dodan|skreślon|uchylon|zmienion|sprostowan|pomini[ęę]y)[yae](\s+przez)?|w\s+brzmieniu(\s+ustalonym\s+przez)?|utracił[ya]?\s+moc(\s+zgodnie\s+z)?|traci\s+moc|oznaczon[yao]\s+jako.+?|otrzymał[a]?\s+oznaczenie(\s+dotychczasowego)?.+?)")
                .ToString();

        public static string AmendingFootnoteActTypePattern => new System.Text.StringBuilder(@"(?<ACT_TYPE>ustaw(ie|[ąęy])|rozporządzeni(u|em|a|e)|obwieszczeni(u|e|a|em)|uchwa(ł[ąy]|le)|zarządzeni(u|a|e|em))").ToString();

        public static string AmendingFootnoteActTitlePattern => new System.Text.StringBuilder(@"(?<TITLE>(o\s+|w\s+sprawie|zmieniając[ae]|uchylając[ea]|kodeks|prawo|karta).+?)").ToString();

        /// <summary>
        /// Here the date comes first, then the unit, its status and a fixed phrase before the act
        /// type; with no end anchor, a match may stop before the text ends.
        /// </summary>
        public static string NoBindingForceAmendingFootnotePattern =>
            new System.Text.StringBuilder(FromDatePattern).Append(@"\,?\s+")
                    .Append(AmendingFootnoteRegulationPattern).Append(AmendingFootnoteStatusPattern).Append(@"\s+w\s+zakresie\s+uregulowanym\s+w\s+")
                    .Append(AmendingFootnoteActTypePattern).Append(@"\s+")
                    .Append(Shared.Patterns.LegalActInfoPatterns.dataAktu).Append(@"(\s+)?(").Append(JournalPublicationAddressPattern).Append(")?")
                    .ToString();

        /// <summary>
        /// ADDITIONAL_INFO sits between REGULATION and the judgment STATUS, and the pattern ends at
        /// FROM_DATE with no anchor.
        /// </summary>
        public static string JudgmentAmendingFootnotePattern =>
            new System.Text.StringBuilder(JudgmentIntroductionPattern)
                .Append(@"\s+")
                .Append(Shared.Patterns.LegalActInfoPatterns.dataAktu)
                .Append(@"\s+")
                .Append(JournalPublicationAddressPattern)
                .Append(@"\s+")
                .Append(AmendingFootnoteRegulationPattern)
                .Append(JudgmentAmendingFootnoteAdditionalInfoPattern)
                .Append(JudgmentStatusPattern)
                .Append(@"\s*")
                .Append(FromDatePattern).ToString();

        /// <summary>
        /// Unlike the pattern above, STATUS uses the amending-footnote form, and the lazy
        /// ADDITIONAL_INFO follows the date and runs up to the literal konstytucji.
        /// </summary>
        public static string JudgmentAmendingFootnote2Pattern =>
            new System.Text.StringBuilder(JudgmentIntroductionPattern)
                .Append(@"\s+")
                .Append(Shared.Patterns.LegalActInfoPatterns.dataAktu)
                .Append(@"\s+")
                .Append(JournalPublicationAddressPattern)
                .Append(@"\s+")
                .Append(AmendingFootnoteRegulationPattern)
                .Append(AmendingFootnoteStatusPattern)
                .Append(@"\s*")
                .Append(FromDatePattern)
                .Append(@"\s+")
                .Append(JudgmentAmendingFootnoteAdditionalInfoPattern)
                .Append(@"konstytucji\;?").ToString();

        /// <summary>
        /// Its ACT_TYPE group holds the judgment wording, so the judgment patterns report it under
        /// the same name as ordinary act types.
        /// </summary>
        public static string JudgmentIntroductionPattern => @"(zgodnie\s+z|na\s+mocy)\s+(?<ACT_TYPE>wyrok(iem|u))\s+(tryb.|trybuna[lł]u)\s+(konst.|konstytucyjnego)";

        public static string JudgmentStatusPattern => @"(?<STATUS>(utrata\s+mocy(,)?\s+(w\s+(tym\s+zakresie(,)?|tej\s+cz[eę][sś]ci(,)?)\s+)?nast[aą]pi)|(przepis\s+w\s+tym\s+zakresie\s+traci\s+moc)|(traci\s+moc\s+w\s+tym\s+zakresie))";

        public static string JudgmentAmendingFootnoteAdditionalInfoPattern => @"(?<ADDITIONAL_INFO>(jest|jako|(został\s+)?uznany\s+za)\s+niezgodny\s+z.+?|przez\s+to\,?\s+że.+?|(,\s+)?w\s+(części|zakresie).+?)";
    }
}
