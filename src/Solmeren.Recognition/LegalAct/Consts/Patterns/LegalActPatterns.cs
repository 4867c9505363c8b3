/*
 * Builds, as plain strings, the regular expressions that split legal-act text into a metric
 * header, legal basis, act content and attachments. Other patterns read header details such as
 * type, date, title, journal reference and consolidation note, cut content into units from część
 * headings down to five dash levels, and recognise amendment wording. Every member is a static
 * property or method that assembles its pattern with a fresh StringBuilder on each access. It
 * draws on smaller members of this class and on PatternGroups, LegalActInfoPatterns,
 * LegalBasisPatterns, RegulationPatterns and BasePatterns, so nested patterns are rebuilt every
 * time. Results are read through named groups whose names come from PatternGroups. Most unit kinds
 * come as a pair: a series pattern that finds two consecutive units or a final unit, and a
 * single-unit pattern that splits one unit into value, introduction and first child marker.
 */
using System.Linq;
using System.Text;
using Solmeren.Recognition.Shared.Patterns;

namespace Solmeren.Recognition.LegalAct.Consts.Patterns
{
    /// <summary>
    /// The patterns are written in lower case and carry no inline options, so case handling and
    /// whether . crosses line breaks depend on the RegexOptions each caller passes. The class holds
    /// no fields, so members can be used in any order.
    /// </summary>
    public static class LegalActPatterns
    {
        /// <summary>
        /// LEGAL_ACT wraps four sections in a fixed order: the metric line, a legal basis opening
        /// on a new line, act content opening on a new line with a unit marker, and then either an
        /// attachments section or the end of input. The metric and basis end in lazy .*?, so each
        /// stops at the earliest point where the next section's opening can match.
        /// </summary>
        public static string LegalActFragmentsPattern =>
            new StringBuilder(@"(?<").Append(PatternGroups.LEGAL_ACT).Append(@">(")
                .Append(LegalActFragmentMetricPattern).Append(LegalActFragmentLegalBasisPattern)
                .Append(LegalActFragmentActContentPattern).Append(@"(").Append(LegalActFragmentAttachmentsPattern)
                .Append(@"|$)))").ToString();

        /// <summary>
        /// Same layout as LegalActFragmentsPattern without the legal-basis section, so the lazy
        /// metric is followed directly by the line that opens act content.
        /// </summary>
        public static string LegalActFragmentsWithoutLegalBasisPattern =>
            new StringBuilder(@"(?<").Append(PatternGroups.LEGAL_ACT).Append(@">(")
                .Append(LegalActFragmentMetricPattern).Append(LegalActFragmentActContentPattern).Append(@"(")
                .Append(LegalActFragmentAttachmentsPattern).Append(@"|$)))").ToString();

        /// <summary>
        /// For acts whose metric contains a line beginning with stanowisko, which
        /// LegalActFragmentMetricWithStandingPattern requires inside METRIC. ACT_CONTENT is then
        /// whatever begins on the next line, with no unit marker required, and runs lazily until an
        /// attachments section or the end.
        /// </summary>
        public static string LegalActFragmentsWithStandingPattern =>
            new StringBuilder(@"(?<").Append(PatternGroups.LEGAL_ACT).Append(@">(")
                .Append(LegalActFragmentMetricWithStandingPattern).Append(@"(\n|\v)\s*(?<")
                .Append(PatternGroups.ACT_CONTENT).Append(@">.+?)(").Append(LegalActFragmentAttachmentsPattern)
                .Append(@"|$)))").ToString();

        /// <summary>
        /// Statute variant: the metric must open with one of the fixed type words of
        /// LawFragmentMetricPattern, there is no legal-basis section, and content is found with the
        /// shared unit-marker pattern.
        /// </summary>
        public static string LawFragmentsPattern =>
            new StringBuilder(@"(?<").Append(PatternGroups.LEGAL_ACT).Append(@">(")
                .Append(LawFragmentMetricPattern).Append(LegalActFragmentActContentPattern).Append(@"(")
                .Append(LegalActFragmentAttachmentsPattern).Append(@"|$)))").ToString();

        /// <summary>
        /// Announcement variant. After the metric, content is found in one of two ways, tried in
        /// this order. The first is a new line opening with a unit marker, which here also accepts
        /// a bare 1. The second is a legal-basis section directly followed by content that begins
        /// with a publication phrase. Both alternatives name their capture ACT_CONTENT; .NET allows
        /// a repeated group name and fills it from whichever alternative matched.
        /// </summary>
        public static string AnnouncementFragmentsPattern =>
            new StringBuilder(@"(?<").Append(PatternGroups.LEGAL_ACT).Append(@">(")
                .Append(AnnouncementFragmentMetricPattern).Append(@"(")
                .Append(AnnouncementLegalActFragmentActContentPattern).Append("|")
                .Append(LegalActFragmentLegalBasisPattern).Append(AnnouncementLegalActFragmentActContentWithoutContentPattern)
                .Append(@")(").Append(LegalActFragmentAttachmentsPattern).Append(@"|$)))").ToString();

        /// <summary>
        /// METRIC starts at the beginning of input or after a line break, with leading whitespace
        /// skipped. It must open with one of the act types from LegalActTypePattern followed by
        /// whitespace, and its lazy tail lets the enclosing pattern decide where it ends.
        /// </summary>
        public static string LegalActFragmentMetricPattern =>
            new StringBuilder(@"(^|\n|\v)\s*(?<").Append(PatternGroups.METRIC).Append(@">(").Append(LegalActTypePattern)
                .Append(@"\s+.*?))").ToString();

        /// <summary>
        /// Like LegalActFragmentMetricPattern, but METRIC must also contain a later line that
        /// begins, after optional whitespace, with stanowisko; text after that word stays in METRIC
        /// until the content line can start.
        /// </summary>
        public static string LegalActFragmentMetricWithStandingPattern =>
            new StringBuilder(@"(^|\n|\v)\s*(?<").Append(PatternGroups.METRIC).Append(@">(").Append(LegalActTypePattern)
                .Append(@"\s+.*?((\n|\v)\s*stanowisko).*?))").ToString();

        /// <summary>
        /// LEGAL_ACT_TYPE is a fixed list of words here instead of LegalActTypePattern; the
        /// multi-word alternative uses \s+ between its words so any run of whitespace fits.
        /// </summary>
        public static string LawFragmentMetricPattern =>
            new StringBuilder(@"(^|\n|\v)\s*(?<").Append(PatternGroups.METRIC).Append(@">((?<")
                .Append(PatternGroups.LEGAL_ACT_TYPE).Append(
                    @">ustawa|konstytucja|ordynacja|kodeks|prawo|przepisy\s+wprowadzające\s+ustawę)\s+.*?))")
                .ToString();

        /// <summary>
        /// The act type comes from LegalActInfoPatterns.obwieszczenie, inserted inside the
        /// LEGAL_ACT_TYPE group and closed by the parenthesis appended after it, so that pattern
        /// has to be a balanced fragment on its own.
        /// </summary>
        public static string AnnouncementFragmentMetricPattern =>
            new StringBuilder(@"(^|\n|\v)\s*(?<").Append(PatternGroups.METRIC).Append(@">((?<")
                .Append(PatternGroups.LEGAL_ACT_TYPE).Append(@">").Append(LegalActInfoPatterns.obwieszczenie)
                .Append(@")\s+.*?))").ToString();

        /// <summary>
        /// LEGAL_BASIS begins on a new line with the phrase from LegalBasisPatterns.naPodstawie and
        /// continues lazily, so it ends where the following content section can begin.
        /// </summary>
        public static string LegalActFragmentLegalBasisPattern =>
            new StringBuilder(@"(\n|\v)\s*(?<").Append(PatternGroups.LEGAL_BASIS).Append(@">(")
                .Append(LegalBasisPatterns.naPodstawie).Append(".*?))").ToString();

        /// <summary>
        /// ACT_CONTENT must open on a new line with a body marker: one of the heading words księga,
        /// rozdział, dział, część or tytuł followed by whitespace, § or par. followed by 1 or a
        /// dot, art. followed by 1, or a (postanowienia|przepisy) ogólne heading. Only the leading
        /// 1 is required, so a first line such as art. 12 also qualifies. The lazy tail is bounded
        /// by the enclosing attachments-or-end alternative.
        /// </summary>
        public static string LegalActFragmentActContentPattern =>
            new StringBuilder(@"(\n|\v)\s*(?<").Append(PatternGroups.ACT_CONTENT).Append(@">(ksi[eę]ga\s|")
                .Append(@"rozdzia[lł]\s|dzia[lł]\s|cz[eę][sś][cć]\s|tytu[lł]\s|").Append(@"(§|par\.)\s*(1|\.)|")
                .Append(@"art\.\s*1|(postanowienia|przepisy)\s*og[óo]lne).*?)").ToString();

        /// <summary>
        /// Uses the same opening markers as LegalActFragmentActContentPattern but also requires the
        /// caller's pattern somewhere later inside ACT_CONTENT. The argument is inserted without
        /// escaping, so it is regex syntax and must not leave a group unbalanced.
        /// </summary>
        public static string GetLegalActFragmentActContentWithPattern(string pattern) =>
            new StringBuilder(@"(\n|\v)\s*(?<").Append(PatternGroups.ACT_CONTENT).Append(@">(ksi[eę]ga\s|")
                .Append(@"rozdzia[lł]\s|dzia[lł]\s|cz[eę][sś][cć]\s|tytu[lł]\s|").Append(@"(§|par\.)\s*(1|\.)|")
                .Append(@"art\.\s*1|(postanowienia|przepisy)\s*og[óo]lne)")
                .Append(@".*?").Append(pattern).Append(@".*?)").ToString();

        /// <summary>
        /// Same marker list as LegalActFragmentActContentPattern plus one extra alternative, a bare
        /// 1., so announcement bodies that start with a numbered item are accepted.
        /// </summary>
        public static string AnnouncementLegalActFragmentActContentPattern =>
            new StringBuilder(@"(\n|\v)\s*(?<").Append(PatternGroups.ACT_CONTENT).Append(@">(ksi[eę]ga\s|")
                .Append(@"rozdzia[lł]\s|dzia[lł]\s|cz[eę][sś][cć]\s|tytu[lł]\s|").Append(@"(§|par\.)\s*(1|\.)|")
                .Append(@"art\.\s*1|1\.|(postanowienia|przepisy)\s*og[óo]lne).*?)").ToString();

        /// <summary>
        /// Has no leading line-break anchor, because AnnouncementFragmentsPattern appends it
        /// directly after LegalActFragmentLegalBasisPattern, whose lazy text stops where this
        /// phrase begins. Both word orders of the publication phrase are accepted, as is ogłasza
        /// wyniki.
        /// </summary>
        public static string AnnouncementLegalActFragmentActContentWithoutContentPattern =>
            new StringBuilder(@"(?<").Append(PatternGroups.ACT_CONTENT).Append(@">(")
                .Append(@"podaje\s+się\s+do\s+(publicznej\s+wiadomości|wiadomości\s+publicznej)|")
                .Append(@"ogłasza\s+wyniki).*?)").ToString();

        /// <summary>
        /// The negative lookbehind stops the line break that opens ATTACHMENTS from following
        /// określa, stanowiący or objętych plus optional whitespace. A line ending in określa
        /// followed by a line starting załącznik nr 1 therefore stays inside the content.
        /// ATTACHMENTS starts with AttachmentStartPattern and ends only at $.
        /// </summary>
        public static string LegalActFragmentAttachmentsPattern =>
            new StringBuilder(@"(?<!(określa|stanowiący|objętych)\s*)(\n|\v)\s*(?<").Append(PatternGroups.ATTACHMENTS)
                .Append(@">(").Append(AttachmentStartPattern).Append(@".*$))").ToString();

        /// <summary>
        /// LEGAL_ACT_TYPE is one of three forms taken from LegalActInfoPatterns; the {1} quantifier
        /// asks for exactly one occurrence, the same as having no quantifier.
        /// </summary>
        public static string LegalActTypePattern => new StringBuilder(@"(?<").Append(PatternGroups.LEGAL_ACT_TYPE)
            .Append(@">(").Append(LegalActInfoPatterns.uchwala).Append(@"|").Append(LegalActInfoPatterns.zarzadzenie)
            .Append(@"|").Append(LegalActInfoPatterns.rozporzadzenie).Append("){1})").ToString();

        /// <summary>
        /// Act types used by MetricDetailsOtherActPattern; og[lł]oszenie accepts either l or ł.
        /// </summary>
        public static string OtherLegalActTypePattern => new StringBuilder(@"(?<").Append(PatternGroups.LEGAL_ACT_TYPE)
            .Append(@">(postanowienie|komunikat|obwieszczenie|og[lł]oszenie|uchwała){1})").ToString();

        /// <summary>
        /// Genitive type forms used after do in attachment references; in załącznik nr 2 do uchwały
        /// the reference group starts at uchwały. Each form accepts a plain or accented letter
        /// where the class allows.
        /// </summary>
        public static string LegalActTypeGenitivePattern =>
            new StringBuilder(@"(?<").Append(PatternGroups.LEGAL_ACT_TYPE).Append(@">(uchwa[lł]y|zarz[aą]dzenia|")
                .Append(@"rozporz[aą]dzenia){1})").ToString();

        /// <summary>
        /// REASON starts on a new line with the heading letters, each followed by optional
        /// whitespace so letter-spaced headings also match. The i between n and the next e is
        /// optional, and a colon may follow. The heading must then be followed by a line break or
        /// by do plus whitespace, and the rest of REASON is lazy up to $.
        /// </summary>
        public static string ReasonPattern => new StringBuilder(@"(\n|\v)\s*(?<").Append(PatternGroups.REASON)
            .Append(@">u\s*z\s*a\s*s\s*a\s*d\s*n\s*(i\s*)?e\s*n\s*i\s*e(\s*:)?\s*?(\n|\v|do\s+).+?$)").ToString();

        #region Information Part

        /// <summary>
        /// Parses a metric line: act type, then the issuing body in one of two placements from
        /// LegalActInfoPatterns, an optional date, and the title, which must reach the end of
        /// input. The after-number body form is tried first, so it wins when both forms could
        /// match.
        /// </summary>
        public static string MetricDetailsPattern => new StringBuilder()
            .Append(LegalActTypePattern).Append(@"\s*(").Append(LegalActInfoPatterns.legislativeBodyInGenetiveAfterNumber).Append("|")
            .Append(LegalActInfoPatterns.legislativeBodyInGenetiveBeforeNumberOptional).Append(@")(\s*")
            .Append(LegalActInfoPatterns.dataAktu).Append(@")?")
            .Append(LegalActTitlePattern).Append("$").ToString();

        /// <summary>
        /// Differs from MetricDetailsPattern in two ways: the date group is required, and the first
        /// body alternative is the optional after-number form.
        /// </summary>
        public static string MetricDetails2Pattern =>
            new StringBuilder().Append(LegalActTypePattern).Append(@"\s*(").Append(LegalActInfoPatterns.legislativeBodyInGenetiveAfterNumberOptional).Append("|")
                .Append(LegalActInfoPatterns.legislativeBodyInGenetiveBeforeNumberOptional).Append(@")(\s*")
                .Append(LegalActInfoPatterns.dataAktu).Append(@")")
                .Append(LegalActTitlePattern).Append("$").ToString();

        /// <summary>
        /// Same structure as MetricDetailsPattern, with the act types from
        /// OtherLegalActTypePattern.
        /// </summary>
        public static string MetricDetailsOtherActPattern => new StringBuilder()
            .Append(OtherLegalActTypePattern).Append(@"\s*(").Append(LegalActInfoPatterns.legislativeBodyInGenetiveAfterNumber).Append("|")
            .Append(LegalActInfoPatterns.legislativeBodyInGenetiveBeforeNumberOptional).Append(@")(\s*")
            .Append(LegalActInfoPatterns.dataAktu).Append(@")?")
            .Append(LegalActTitlePattern).Append("$").ToString();

        /// <summary>
        /// Header of an oświadczenie rządowe, accepting s or ś and a or ą. An optional date and a
        /// title running to the end follow; no issuing body or number is expected.
        /// </summary>
        public static string GovermentStatementMetricDetailsPattern => new StringBuilder(@"(?<")
            .Append(PatternGroups.LEGAL_ACT_TYPE).Append(@">o[sś]wiadczenie)\s+rz[aą]dowe\s*(\s*")
            .Append(LegalActInfoPatterns.dataAktu).Append(@")?")
            .Append(LegalActTitlePattern).Append("$").ToString();

        /// <summary>
        /// TITLE is the lazy text between the type word and the first podpisana, podpisany or
        /// podpisane followed by w or we. The signing date from LegalActInfoPatterns.dataPodpisania
        /// closes the match, and nothing anchors it to the end, so text after the date is not part
        /// of the match.
        /// </summary>
        public static string AgreementMetricDetailsPattern => new StringBuilder(@"(?<")
            .Append(PatternGroups.LEGAL_ACT_TYPE).Append(@">umowa|protokół|porozumienie)\s+(?<")
            .Append(PatternGroups.TITLE).Append(@">.+?)\s+podpisan[aye]\s+(w|we).+?")
            .Append(LegalActInfoPatterns.dataPodpisania).ToString();

        /// <summary>
        /// Statute header: type word, then TITLE lazily up to the act date, a parenthesised journal
        /// reference, and then either consolidation information running to the end or the end
        /// itself. Because TITLE is lazy, it stops at the first place where a date followed by a
        /// journal reference fits.
        /// </summary>
        public static string LawMetricDetailsPattern => new StringBuilder(@"(?<").Append(PatternGroups.LEGAL_ACT_TYPE)
            .Append(@">ustawa|konstytucja|ordynacja|kodeks|prawo|przepisy\s+wprowadzające\s+ustawę)\s*(?<")
            .Append(PatternGroups.TITLE).Append(@">.+?)").Append(LegalActInfoPatterns.dataAktu).Append(@"\s*")
            .Append(JournalPattern).Append(@"(").Append(ConsolidationInfoPattern).Append(@"$|$)")
            .ToString();

        /// <summary>
        /// Like LawMetricDetailsPattern, but consolidation information is optional and may be
        /// followed by a preamble closing with one of PreamblePattern's phrases. Without a
        /// preamble, the match must end right after the journal or consolidation part.
        /// </summary>
        public static string LawMetricDetailsWithPreamblePattern => new StringBuilder(@"(?<")
            .Append(PatternGroups.LEGAL_ACT_TYPE)
            .Append(@">ustawa|konstytucja|ordynacja|kodeks|prawo|przepisy\s+wprowadzające\s+ustawę)\s*(?<")
            .Append(PatternGroups.TITLE).Append(@">.+?)").Append(LegalActInfoPatterns.dataAktu).Append(@"\s*")
            .Append(JournalPattern).Append(@"(").Append(ConsolidationInfoPattern).Append(@")?(")
            .Append(PreamblePattern).Append(@"|$)")
            .ToString();

        /// <summary>
        /// Shortest statute header: the date comes right after the type word, and TITLE is
        /// everything after it up to the end; no journal reference is read.
        /// </summary>
        public static string LawMetricDetailsSimplePattern => new StringBuilder(@"(?<")
            .Append(PatternGroups.LEGAL_ACT_TYPE)
            .Append(@">ustawa|konstytucja|ordynacja|kodeks|prawo|przepisy\s+wprowadzające\s+ustawę)\s*")
            .Append(LegalActInfoPatterns.dataAktu).Append(@"\s*(?<")
            .Append(PatternGroups.TITLE).Append(@">.+?)$").ToString();

        /// <summary>
        /// Announcement header with a required issuing body in genitive, a required date and a
        /// title to the end, with no number.
        /// </summary>
        public static string AnnouncementMetricDetailsPattern => new StringBuilder(@"(?<")
            .Append(PatternGroups.LEGAL_ACT_TYPE).Append(@">").Append(LegalActInfoPatterns.obwieszczenie)
            .Append(@")\s*").Append(LegalActInfoPatterns.legislativeBodyInGenetive).Append(@"\s*")
            .Append(LegalActInfoPatterns.dataAktu)
            .Append(@"\s*").Append(LegalActTitlePattern).Append("$").ToString();

        /// <summary>
        /// Numbered announcement header: the one-character number form from BasePatterns is tried
        /// before the general number-with-body form, and then the date and a title to the end
        /// follow.
        /// </summary>
        public static string AnnouncementMetricDetailsWithNumberPattern => new StringBuilder(@"(?<")
            .Append(PatternGroups.LEGAL_ACT_TYPE).Append(@">").Append(LegalActInfoPatterns.obwieszczenie)
            .Append(@")\s*(").Append(BasePatterns.NumberOneCharWithLegislativeBody).Append(@"|")
            .Append(BasePatterns.NumberWithLegislativeBody).Append(@")\s*")
            .Append(LegalActInfoPatterns.dataAktu)
            .Append(@"\s*").Append(LegalActTitlePattern).Append("$").ToString();

        /// <summary>
        /// CONSOLIDATION_INFO begins with a t/j abbreviation in forms such as t.j., t. j., tj, t j
        /// or tj. It is followed by a date, a journal reference (which brings its own leading \s+)
        /// and at least one further character.
        /// </summary>
        public static string ConsolidationInfoPattern =>
            new StringBuilder(@"\s*(?<").Append(PatternGroups.CONSOLIDATION_INFO)
                .Append(@">t(\.|\.\s|\s)?j(\.)?\s*").Append(LegalActInfoPatterns.dataAktu).Append(@"\s*")
                .Append(JournalPattern).Append(@".+)").ToString();

        /// <summary>
        /// TITLE must start with one of the listed openings, for example w sprawie, o, o
        /// stwierdzeniu nieważności, a word beginning zmieniaj or uchyla, dotyczący/dotycząca,
        /// stanowisko, statut, or regulamin optionally preceded by a pauza. It is lazy, so each use
        /// in this class follows it with $ to fix its end.
        /// </summary>
        public static string LegalActTitlePattern => new StringBuilder(@"\s+(?<").Append(PatternGroups.TITLE)
            .Append(@">(w\s+sprawie|o\s+(stwierdzeniu\s+nieważności)?|zmieniaj|uchyla|dotycząc[ya]|((")
            .Append(RegulationPatterns.pauza)
            .Append(@")\s+)?regulamin|stanowisko|statut).+?)").ToString();

        /// <summary>
        /// JOURNAL needs preceding whitespace and is a parenthesised reference that opens with Dz.
        /// U. or M. P., where spaces after the dots are optional. The lazy .+? ends it at the first
        /// closing parenthesis, so (Dz. U. poz. 5) is captured whole.
        /// </summary>
        public static string JournalPattern =>
            new StringBuilder(@"\s+(?<").Append(PatternGroups.JOURNAL).Append(@">\((Dz\.\s*U\.|M\.\s*P\.).+?\))").ToString();

        /// <summary>
        /// PREAMBLE is lazy text up to and including the first of two closing phrases; the optional
        /// comma, colon or full stop attached to those phrases is captured with them.
        /// </summary>
        public static string PreamblePattern => new StringBuilder(@"\s+(?<")
            .Append(PatternGroups.PREAMBLE).Append(@">.+?(postanawia\s*si[ęe](,)?\s*co\s*nast[ęe]puje(:)?|")
            .Append(@"podstaw[ęe]\s+rzeczypospolitej\s+polskiej(\.)?))").ToString();

        #endregion

        #region Units

        /// <summary>
        /// Article series found from a line start. The two-article form is tried first: it captures
        /// the first article in full and the opening line of the next. The last-article form, which
        /// runs to the end of input, applies only when no following article fits.
        /// </summary>
        public static string ArticlesPattern => new StringBuilder(@"(^|\n|\v)\s*(").Append(TwoArticlesPattern)
            .Append(@"|").Append(ArticleWithEndPattern).Append(@")").ToString();

        /// <summary>
        /// Same as ArticlesPattern, but the caller's regex is inserted unescaped inside FIRST_UNIT
        /// after the lazy text, so the first article must contain a match of it. REP then holds
        /// either the next article line in SECOND_UNIT or just trailing line breaks before the end,
        /// which marks the first article as the last one.
        /// </summary>
        public static string GetArticlesPatternWithRegexBetweenUnits(string regex) => new StringBuilder(@"(^|\n|\v)\s*")
            .Append(@"(?<").Append(PatternGroups.FIRST_UNIT).Append(@">art\.\s*(?<")
            .Append(PatternGroups.FIRST_UNIT_VALUE).Append(@">").Append(wartoscLiczbaLiteraTylkoSpacja)
            .Append(@")(\s*|[0-9]).+?")
            .Append(regex).Append(@")")
            .Append(@"(?<REP>((\n|\v)\s*(?<").Append(PatternGroups.SECOND_UNIT)
            .Append(@">art\.\s*(?<").Append(PatternGroups.SECOND_UNIT_VALUE).Append(@">")
            .Append(wartoscLiczbaLiteraTylkoSpacja).Append(@")\s*.+?(\n|\v|$)))|[\n\v]*$)").ToString();

        /// <summary>
        /// Splits one article. UNIT_VALUE follows art., and UNIT_INTRODUCTION is either lazy text
        /// after an optional dot and whitespace or lazy text starting with a digit. The
        /// introduction ends at the first line that starts like a child (a, 1, § 1 or par. 1
        /// followed by . or ), or a pauza), which goes to CHILD_UNIT, or else at the end. The value
        /// pattern ends with a greedy \.*, so for art. 5. text UNIT_VALUE is 5. and the separate
        /// \.? matches nothing.
        /// </summary>
        public static string ArticlePattern => new StringBuilder(@"^art\.\s*(?<").Append(PatternGroups.UNIT_VALUE)
            .Append(@">").Append(wartoscLiczbaLiteraTylkoSpacja).Append(@")(\.?\s*(?<")
            .Append(PatternGroups.UNIT_INTRODUCTION).Append(@">.*?)|(?<").Append(PatternGroups.UNIT_INTRODUCTION)
            .Append(@">[0-9].*?))((\n|\v)\s*(?<")
            .Append(PatternGroups.CHILD_UNIT).Append(@">((a|((§|par\.)\s*)?1)\s*(\.|\))|")
            .Append(RegulationPatterns.pauza).Append(@"))|$)").ToString();

        /// <summary>
        /// Paragraph series, the same as ArticlesPattern with § or par. as the marker.
        /// </summary>
        public static string ParagraphsPattern => new StringBuilder(@"(^|\n|\v)\s*(").Append(TwoParagraphsPattern)
            .Append(@"|").Append(ParagraphWithEndPattern).Append(@")").ToString();

        /// <summary>
        /// Paragraph version of GetArticlesPatternWithRegexBetweenUnits; the caller's regex must
        /// occur inside the first paragraph, and REP holds the next paragraph line or only trailing
        /// breaks.
        /// </summary>
        public static string GetParagraphsPatternWithRegexBetweenUnits(string regex) => new StringBuilder(@"(^|\n|\v)\s*")
            .Append(@"(?<").Append(PatternGroups.FIRST_UNIT).Append(@">(§|par\.)\s*(?<")
            .Append(PatternGroups.FIRST_UNIT_VALUE).Append(@">").Append(wartoscLiczbaLiteraTylkoSpacja)
            .Append(@")(\s*|[0-9]).+?")
            .Append(regex).Append(@")")
            .Append(@"(?<REP>((\n|\v)\s*(?<").Append(PatternGroups.SECOND_UNIT).Append(@">(§|par\.)\s*(?<")
            .Append(PatternGroups.SECOND_UNIT_VALUE).Append(@">").Append(wartoscLiczbaLiteraTylkoSpacja)
            .Append(@")\s*.+?(\n|\v|$)))|[\n\v]*$)").ToString();

        /// <summary>
        /// Splits one paragraph. The with-children form is tried first, so when a line after the
        /// introduction starts with a, 1 or a pauza marker, CHILD_UNIT is set; otherwise the whole
        /// rest becomes UNIT_INTRODUCTION.
        /// </summary>
        public static string ParagraphPattern => new StringBuilder(@"^(").Append(ParagraphWithChildrenPattern)
            .Append(@"|").Append(ParagraphWithoutChildrenPattern).Append(@")").ToString();

        /// <summary>
        /// Sub-paragraph series: units are numbers followed by a dot, such as 1. text and then 2.
        /// text on the next line.
        /// </summary>
        public static string SubParagraphsPattern => new StringBuilder(@"(^|\n|\v)\s*(").Append(TwoSubParagraphsPattern)
            .Append(@"|").Append(SubParagraphWithEndPattern).Append(@")").ToString();

        /// <summary>
        /// Within each unit, the value's greedy \.* first takes the dot after the number and then
        /// gives it back so that the required \. can match, so 1. text yields FIRST_UNIT_VALUE 1.
        /// The caller's regex must occur inside the first sub-paragraph.
        /// </summary>
        public static string GetSubParagraphsPatternWithRegexBetweenUnits(string regex) => new StringBuilder(@"(^|\n|\v)\s*")
            .Append(@"(?<").Append(PatternGroups.FIRST_UNIT).Append(@">(?<")
            .Append(PatternGroups.FIRST_UNIT_VALUE).Append(@">").Append(wartoscLiczbaLiteraTylkoSpacja)
            .Append(@")\s*\.\s*.+?").Append(regex).Append(@")")
            .Append(@"(?<REP>((\n|\v)\s*(?<").Append(PatternGroups.SECOND_UNIT).Append(@">(?<")
            .Append(PatternGroups.SECOND_UNIT_VALUE).Append(@">").Append(wartoscLiczbaLiteraTylkoSpacja)
            .Append(@")\s*\.\s*.+?(\n|\v|$)))|[\n\v]*$)").ToString();

        /// <summary>
        /// Splits one sub-paragraph into its value, a required dot, a lazy UNIT_INTRODUCTION, and
        /// then either the first child marker line (a or 1 followed by . or ), or a pauza) or the
        /// end.
        /// </summary>
        public static string SubParagraphPattern => new StringBuilder(@"^(?<").Append(PatternGroups.UNIT_VALUE)
            .Append(@">").Append(wartoscLiczbaLiteraTylkoSpacja).Append(@")\.\s*(?<")
            .Append(PatternGroups.UNIT_INTRODUCTION).Append(@">.*?)((\n|\v)\s*(?<")
            .Append(PatternGroups.CHILD_UNIT).Append(@">((a|1)\s*(\.|\))|").Append(RegulationPatterns.pauza)
            .Append(@"))|$)").ToString();

        /// <summary>
        /// Point series: units are numbers followed by a closing parenthesis, such as 1) text.
        /// </summary>
        public static string PointsPattern => new StringBuilder(@"(^|\n|\v)\s*(").Append(TwoPointsPattern)
            .Append(@"|").Append(PointWithEndPattern).Append(")").ToString();

        /// <summary>
        /// Point version of the with-regex builder; the caller's regex must occur inside the first
        /// point.
        /// </summary>
        public static string GetPointsPatternWithRegexBetweenUnits(string regex) => new StringBuilder(@"(^|\n|\v)\s*")
            .Append(@"(?<").Append(PatternGroups.FIRST_UNIT).Append(@">(?<")
            .Append(PatternGroups.FIRST_UNIT_VALUE).Append(@">").Append(wartoscLiczbaLiteraTylkoSpacja)
            .Append(@")\s*\)\s*.+?").Append(regex).Append(@")")
            .Append(@"(?<REP>((\n|\v)\s*(?<").Append(PatternGroups.SECOND_UNIT).Append(@">(?<")
            .Append(PatternGroups.SECOND_UNIT_VALUE).Append(@">").Append(wartoscLiczbaLiteraTylkoSpacja)
            .Append(@")\s*\)\s*.+?(\n|\v|$)))|[\n\v]*$)").ToString();

        /// <summary>
        /// Splits one point: for 3) text, UNIT_VALUE is 3 and UNIT_INTRODUCTION is the lazy text up
        /// to a child marker line or the end.
        /// </summary>
        public static string PointPattern => new StringBuilder(@"^(?<")
            .Append(PatternGroups.UNIT_VALUE).Append(@">").Append(wartoscLiczbaLiteraTylkoSpacja).Append(@")\)\s*(?<")
            .Append(PatternGroups.UNIT_INTRODUCTION).Append(@">.*?)((\n|\v)\s*(?<")
            .Append(PatternGroups.CHILD_UNIT).Append(@">((a|1)\s*(\.|\))|").Append(RegulationPatterns.pauza)
            .Append(@"))|$)").ToString();

        /// <summary>
        /// Letter series: units are values from wartoscLiteraTylkoSpacja followed by a closing
        /// parenthesis, such as a) text.
        /// </summary>
        public static string LettersPattern => new StringBuilder(@"(^|\n|\v)\s*(").Append(TwoLettersPattern)
            .Append(@"|").Append(LetterWithEndPattern).Append(@")").ToString();

        /// <summary>
        /// Letter version of the with-regex builder, using wartoscLiteraTylkoSpacja for both the
        /// first and the second value.
        /// </summary>
        public static string GetLettersPatternWithRegexBetweenUnits(string regex) => new StringBuilder(@"(^|\n|\v)\s*")
            .Append(@"(?<").Append(PatternGroups.FIRST_UNIT).Append(@">(?<")
            .Append(PatternGroups.FIRST_UNIT_VALUE).Append(@">").Append(wartoscLiteraTylkoSpacja).Append(@")\s*\)\s*.+?")
            .Append(regex).Append(@")")
            .Append(@"(?<REP>((\n|\v)\s*(?<").Append(PatternGroups.SECOND_UNIT).Append(@">(?<")
            .Append(PatternGroups.SECOND_UNIT_VALUE).Append(@">").Append(wartoscLiteraTylkoSpacja)
            .Append(@")\s*\)\s*.+?(\n|\v|$)))|[\n\v]*$)").ToString();

        /// <summary>
        /// Splits one letter unit. At ^ no space precedes the letter, so b) text takes the [a-z]+
        /// branch and gives UNIT_VALUE b.
        /// </summary>
        public static string LetterPattern => new StringBuilder(@"^(?<").Append(PatternGroups.UNIT_VALUE)
            .Append(@">").Append(wartoscLiteraTylkoSpacja).Append(@")\)\s*(?<")
            .Append(PatternGroups.UNIT_INTRODUCTION).Append(@">.*?)((\n|\v)\s*(?<")
            .Append(PatternGroups.CHILD_UNIT).Append(@">((a|1)\s*(\.|\))|").Append(RegulationPatterns.pauza)
            .Append(@"))|$)").ToString();

        /// <summary>
        /// First dash level. The five dash levels share this shape and differ only in the {1} to
        /// {5} quantifier appended after RegulationPatterns.pauza; what that quantifier repeats
        /// depends on how the pauza pattern ends.
        /// </summary>
        public static string DashesPattern => new StringBuilder(@"(^|\n|\v)\s*(")
            .Append(TwoDashesPattern).Append(@"|").Append(DashWithEndPattern).Append(@")").ToString();

        /// <summary>
        /// Splits one dash unit: UNIT_VALUE is the dash marker, and UNIT_INTRODUCTION must start
        /// with RegulationPatterns.not_pauza and runs lazily to the next line break or the end,
        /// which are consumed but not captured.
        /// </summary>
        public static string DashPattern => new StringBuilder(@"^(?<")
            .Append(PatternGroups.UNIT_VALUE).Append(@">").Append(RegulationPatterns.pauza).Append(@"{1})\s*(?<")
            .Append(PatternGroups.UNIT_INTRODUCTION).Append(@">").Append(RegulationPatterns.not_pauza)
            .Append(@".*?)((\n|\v)\s*|$)").ToString();

        /// <summary>
        /// Second dash level, built like DashesPattern with the {2} quantifier.
        /// </summary>
        public static string DoubleDashesPattern => new StringBuilder(@"(^|\n|\v)\s*(")
            .Append(TwoDoubleDashesPattern).Append(@"|").Append(DoubleDashWithEndPattern)
            .Append(@")").ToString();

        /// <summary>
        /// Single second-level dash unit, split like DashPattern.
        /// </summary>
        public static string DoubleDashPattern => new StringBuilder(@"^(?<")
            .Append(PatternGroups.UNIT_VALUE).Append(@">").Append(RegulationPatterns.pauza).Append(@"{2})\s*(?<")
            .Append(PatternGroups.UNIT_INTRODUCTION).Append(@">").Append(RegulationPatterns.not_pauza)
            .Append(@".*?)((\n|\v)\s*|$)").ToString();

        /// <summary>
        /// Third dash level, built like DashesPattern with the {3} quantifier.
        /// </summary>
        public static string TripleDashesPattern => new StringBuilder(@"(^|\n|\v)\s*(")
            .Append(TwoTripleDashesPattern).Append(@"|").Append(TripleDashWithEndPattern)
            .Append(@")").ToString();

        /// <summary>
        /// Single third-level dash unit, split like DashPattern.
        /// </summary>
        public static string TripleDashPattern => new StringBuilder(@"^(?<")
            .Append(PatternGroups.UNIT_VALUE).Append(@">").Append(RegulationPatterns.pauza).Append(@"{3})\s*(?<")
            .Append(PatternGroups.UNIT_INTRODUCTION).Append(@">").Append(RegulationPatterns.not_pauza)
            .Append(@".*?)((\n|\v)\s*|$)").ToString();

        /// <summary>
        /// Fourth dash level, built like DashesPattern with the {4} quantifier.
        /// </summary>
        public static string QuadrupleDashesPattern => new StringBuilder(@"(^|\n|\v)\s*(")
            .Append(TwoQuadrupleDashesPattern).Append(@"|").Append(QuadrupleDashWithEndPattern)
            .Append(@")").ToString();

        /// <summary>
        /// Single fourth-level dash unit, split like DashPattern.
        /// </summary>
        public static string QuadrupleDashPattern => new StringBuilder(@"^(?<")
            .Append(PatternGroups.UNIT_VALUE).Append(@">").Append(RegulationPatterns.pauza).Append(@"{4})\s*(?<")
            .Append(PatternGroups.UNIT_INTRODUCTION).Append(@">").Append(RegulationPatterns.not_pauza)
            .Append(@".*?)((\n|\v)\s*|$)").ToString();

        /// <summary>
        /// Fifth dash level, built like DashesPattern with the {5} quantifier.
        /// </summary>
        public static string FifthDashesPattern => new StringBuilder(@"(^|\n|\v)\s*(")
            .Append(TwoFifthDashesPattern).Append(@"|").Append(FifthDashWithEndPattern)
            .Append(@")").ToString();

        /// <summary>
        /// Single fifth-level dash unit, split like DashPattern.
        /// </summary>
        public static string FifthDashPattern => new StringBuilder(@"^(?<")
            .Append(PatternGroups.UNIT_VALUE).Append(@">").Append(RegulationPatterns.pauza).Append(@"{5})\s*(?<")
            .Append(PatternGroups.UNIT_INTRODUCTION).Append(@">").Append(RegulationPatterns.not_pauza)
            .Append(@".*?)((\n|\v)\s*|$)").ToString();

        /// <summary>
        /// Table placeholder at the start of input: &lt;table_mark_12_3&gt; gives TABLE as the
        /// whole tag and TABLE_LENGTH 12, while the second number is optional and not captured.
        /// </summary>
        public static string TablePattern => new StringBuilder(@"^(?<").Append(PatternGroups.TABLE)
            .Append(@">\<table_mark_(?<").Append(PatternGroups.TABLE_LENGTH).Append(@">[0-9]+)(_[0-9]+)?\>)")
            .ToString();

        /// <summary>
        /// Image placeholder tag at the start of input, captured whole in IMG.
        /// </summary>
        public static string ImgPattern => new StringBuilder(@"^(?<").Append(PatternGroups.IMG)
            .Append(@">\<img_mark\>)").ToString();

        /// <summary>
        /// BEFORE lazily takes the text before the earliest position where any formula starts, so
        /// the formula that begins first in the text wins. At one position, alternatives are tried
        /// in the listed order: add before delete-with-preceding-citation, since both open with po
        /// wyraz, and plain delete before delete-with-użyte. The plain delete form fails at once
        /// when użyte follows skreśla się. CITATION and the _2 group repeat across alternatives,
        /// which .NET allows, and they are filled from whichever alternative matched.
        /// </summary>
        public static string AmendmentFormulaPattern => new StringBuilder(@"(?<BEFORE>^.*?)(?<")
            .Append(PatternGroups.AMENDMENT_FORMULA).Append(@">(").Append(AmendmentFormulaAddPattern).Append(@"|")
            .Append(AmendmentFormulaDeletedWithCitationBeforePattern).Append(@"|")
            .Append(AmendmentFormulaDeletedPattern).Append(@"|").Append(AmendmentFormulaChangePattern).Append(@"|")
            .Append(AmendmentFormulaChangePattern2).Append(@"|")
            .Append(AmendmentFormulaDeletedWithWhenPattern).Append(@"))")
            .ToString();

        /// <summary>
        /// Add formula: CITATION is the lazy text after po wyrazie or po wyrazach up to dodaje się,
        /// and the _2 group holds the inserted words to the end. An optional przecinek i/oraz
        /// before wyraz or wyrazy is skipped and not captured.
        /// </summary>
        public static string AmendmentFormulaAddPattern => new StringBuilder()
            .Append(@"po\s*wyraz(ie|ach)\s+(?<").Append(PatternGroups.CITATION).Append(@">.+?)dodaje\s*się\s+")
            .Append(@"(przecinek\s+(i|oraz)\s+)?wyraz(y)?\s+(?<").Append(PatternGroups.CITATION).Append(@"_2>.+?)$")
            .ToString();

        /// <summary>
        /// Delete formula: after skreśla się, an optional przecinek i/oraz and then wyraz, wyrazy
        /// or liczebnik, CITATION is lazy. A second deleted phrase joined by i or oraz and wyraz(y)
        /// goes to the _2 group, which starts right after wyraz(y), so it keeps the leading space.
        /// CITATION stays as short as the end anchor allows.
        /// </summary>
        public static string AmendmentFormulaDeletedPattern => new StringBuilder()
            .Append(@"skreśla\s*się\s+(przecinek\s+(i|oraz)\s+)?(wyraz(y)?|liczebnik)\s+(?<")
            .Append(PatternGroups.CITATION).Append(@">.+?)(\s+(i|oraz)\s+wyraz(y)?(?<")
            .Append(PatternGroups.CITATION).Append(@"_2>.+?))?$")
            .ToString();

        /// <summary>
        /// Delete formula where użyte or użyty and some lazily skipped text come before wyraz(y) or
        /// liczebnik; the citations are then captured as in AmendmentFormulaDeletedPattern.
        /// </summary>
        public static string AmendmentFormulaDeletedWithWhenPattern => new StringBuilder()
            .Append(@"skreśla\s*się\s+użyt(e|y)\s+(.+?)(wyraz(y)?|liczebnik)\s+(?<")
            .Append(PatternGroups.CITATION).Append(@">.+?)(\s+(i|oraz)\s+wyraz(y)?(?<")
            .Append(PatternGroups.CITATION).Append(@"_2>.+?))?$")
            .ToString();

        /// <summary>
        /// Delete formula that names the position first: CITATION is the text after po wyrazie or
        /// po wyrazach up to skreśla się, and the _2 group is the deleted wording up to the end.
        /// </summary>
        public static string AmendmentFormulaDeletedWithCitationBeforePattern => new StringBuilder()
            .Append(@"po\s*wyraz(ie|ach)\s+(?<").Append(PatternGroups.CITATION)
            .Append(@">.+?)skreśla\s*się\s+(przecinek\s+(i|oraz)\s+)?(wyraz(y)?|liczebnik)\s+(?<")
            .Append(PatternGroups.CITATION).Append(@"_2>.+?)$")
            .ToString();

        /// <summary>
        /// Replace formula. An optional qualifier comes before wyraz(y): użyte/użyty, a w różnych
        /// przypadkach or w różnej liczbie phrase in either order, or a word ending in krotnie.
        /// CITATION runs lazily up to zastępuje się. An optional qualifier follows that names case
        /// before number, and the _2 group takes the replacement wording to the end.
        /// </summary>
        public static string AmendmentFormulaChangePattern => new StringBuilder()
            .Append(@"(użyt(e|y)\s+)?(w\s+((różny(ch|m)\s+przypadk(ach|u)\s+(i\s+liczbie\s*)?)|(różnej\s+liczbie(\s+i\s+")
            .Append(@"przypadk(u|ach))?)\s*)?(,\s+)?|\w+krotnie\s*)?wyraz(y)?\s+(?<").Append(PatternGroups.CITATION)
            .Append(@">.+?)zastępuje\s*się\s+(użytym(i)?\s+)?(w\s+odpowiedni(ch|ej|m)\s+przypadk(ach|u)\s+(i\s+(odpowiedniej\s+)?liczbie\s+)?)")
            .Append(@"?wyraz(ami|em)\s+(?<").Append(PatternGroups.CITATION).Append(@"_2>.+?)$")
            .ToString();

        /// <summary>
        /// Same as AmendmentFormulaChangePattern, except that the qualifier after zastępuje się
        /// names number before case (w odpowiedniej liczbie i ... przypadku).
        /// AmendmentFormulaPattern tries this only after the first change form fails at the same
        /// position.
        /// </summary>
        public static string AmendmentFormulaChangePattern2 => new StringBuilder()
            .Append(@"(użyt(e|y)\s+)?(w\s+((różny(ch|m)\s+przypadk(ach|u)\s+(i\s+liczbie\s*)?)|(różnej\s+liczbie(\s+")
            .Append(@"i\s+przypadk(u|ach))?)\s*)?(,\s+)?|\w+krotnie\s*)?wyraz(y)?\s+(?<").Append(PatternGroups.CITATION)
            .Append(@">.+?)zastępuje\s*się\s+(użytym(i)?\s+)?(w\s+odpowiedniej\s+liczbie\s+i\s+(odpowiedni(m|ch)\s+")
            .Append(@")?przypadk(u|ach)\s+)?wyraz(ami|em)\s+(?<").Append(PatternGroups.CITATION)
            .Append(@"_2>.+?)$")
            .ToString();

        /// <summary>
        /// Punctuation replacement: BEFORE needs at least one character, and the formula names the
        /// replaced mark and the replacing mark. It may add words, captured in CITATION up to the
        /// end, and in that case AFTER is empty; otherwise AFTER holds whatever follows.
        /// </summary>
        public static string AmendmentFormulaPunctationMarkPattern => new StringBuilder()
            .Append(@"(?<BEFORE>^.+?)(?<").Append(PatternGroups.AMENDMENT_FORMULA)
            .Append(@">(kropkę|średnik|przecinek|dwukropek)\s+(na\s+końcu\s+)?zastępuje\s+się\s(kropką|średnikiem|")
            .Append(@"przecinkiem|dwukropkiem)(\s+i\s+dodaje\s+się\s+wyraz(y)?\s+(?<")
            .Append(PatternGroups.CITATION).Append(@">.+?$))?)")
            .Append(@"(?<AFTER>.*?$)").ToString();
        #endregion

        #region WithSeriesOfUnits

        #region Subheadings

        /// <summary>
        /// Subheading series, anchored only at ^. [\p{Zs}\t]* skips leading horizontal space
        /// without consuming line breaks, and two consecutive lines are tried before a final line.
        /// </summary>
        public static string SubheadingsPattern => new StringBuilder()
            .Append(@"^[\p{Zs}\t]*(").Append(TwoSubheadingsPattern).Append(@"|").Append(SubheadingWithEndPattern)
            .Append(@")").ToString();

        /// <summary>
        /// One subheading: UNIT_VALUE is a line starting with a word character, lazily up to and
        /// including the run of line breaks after it, or up to the end.
        /// </summary>
        public static string SubheadingPattern => new StringBuilder()
            .Append(@"(^|\n|\v)[\p{Zs}\t]*(?<").Append(PatternGroups.UNIT_VALUE).Append(@">\w.+?([\n\v]+|$))")
            .ToString();

        #endregion

        #region Books

        /// <summary>
        /// Book series. As in the other heading series, the prefix accepts a line start or \n but
        /// not \v, and skips only horizontal whitespace.
        /// </summary>
        public static string BooksPattern => new StringBuilder()
            .Append(@"(^|\n)[\p{Zs}\t]*(").Append(TwoBooksPattern).Append(@"|").Append(BookWithEndPattern).Append(@")")
            .ToString();

        /// <summary>
        /// Splits one book heading. UNIT_NAME holds the heading word and UNIT_VALUE, and the value
        /// is tried as roman letters [ivxlc]+, then as wartoscLiczbaLiteraTylkoSpacja, then as any
        /// word. After an optional dot, either a lower-level marker follows and no introduction is
        /// captured, or UNIT_INTRODUCTION takes the rest of the line and its breaks. Each heading
        /// pattern lists only the words that come after it in the order część, księga, tytuł,
        /// dział, rozdział, oddział.
        /// </summary>
        public static string BookPattern => new StringBuilder(@"(^|\n|\v)\s*(?<").Append(PatternGroups.UNIT_NAME)
            .Append(@">ksi[eę]ga\s*(?<").Append(PatternGroups.UNIT_VALUE).Append(@">([ivxlc]+|")
            .Append(wartoscLiczbaLiteraTylkoSpacja).Append(@"|\w+)))\s*\.?\s*(tytu[lł]\s|dzia[lł]\s|rozdzia[łl]\s|")
            .Append(@"oddzia[lł]\s|§|art\.|par\.|(?<").Append(PatternGroups.UNIT_INTRODUCTION).Append(@">.*?([\n\v]+|$)))")
            .ToString();

        #endregion

        #region Chapters

        /// <summary>
        /// Chapter series: two consecutive rozdział headings, or the last one running to the end.
        /// </summary>
        public static string ChaptersPattern => new StringBuilder()
            .Append(@"(^|\n)[\p{Zs}\t]*(").Append(TwoChaptersPattern).Append(@"|").Append(ChapterWithEndPattern)
            .Append(@")").ToString();

        /// <summary>
        /// Splits one chapter heading. rozdział iv gives UNIT_VALUE iv, while in rozdział 3a the
        /// roman branch fails at 3 and the numeric branch gives 3a. Only oddział, §, art. or par.
        /// end the heading without an introduction.
        /// </summary>
        public static string ChapterPattern => new StringBuilder(@"(^|\n|\v)[\p{Zs}\t]*(?<")
            .Append(PatternGroups.UNIT_NAME).Append(@">rozdzia[lł]\s*(?<").Append(PatternGroups.UNIT_VALUE)
            .Append(@">([ivxlc]+|").Append(wartoscLiczbaLiteraTylkoSpacja)
            .Append(@"|\w+)))\s*\.?\s*(oddzia[lł]\s|§|art\.|par\.|(?<").Append(PatternGroups.UNIT_INTRODUCTION)
            .Append(@">.*?([\n\v]+|$)))").ToString();

        #endregion

        #region Sections

        /// <summary>
        /// Section series: two consecutive dział headings, or the last one running to the end.
        /// </summary>
        public static string SectionsPattern => new StringBuilder()
            .Append(@"(^|\n)[\p{Zs}\t]*(").Append(TwoSectionsPattern).Append(@"|").Append(SectionWithEndPattern)
            .Append(@")").ToString();

        /// <summary>
        /// Splits one dział heading; rozdział, oddział, §, art. or par. right after the value end
        /// the heading without an introduction.
        /// </summary>
        public static string SectionPattern => new StringBuilder(@"(^|\n|\v)[\p{Zs}\t]*(?<")
            .Append(PatternGroups.UNIT_NAME).Append(@">dzia[lł]\s*(?<").Append(PatternGroups.UNIT_VALUE)
            .Append(@">([ivxlc]+|").Append(wartoscLiczbaLiteraTylkoSpacja).Append(@"|\w+)))\s*\.?\s*" +
                                                    @"(rozdzia[lł]\s|oddzia[lł]\s|§|art\.|par\.|(?<")
            .Append(PatternGroups.UNIT_INTRODUCTION).Append(@">.*?([\n\v]+|$)))").ToString();

        #endregion

        #region Branches

        /// <summary>
        /// Branch series: two consecutive oddział headings, or the last one running to the end.
        /// </summary>
        public static string BranchesPattern => new StringBuilder()
            .Append(@"(^|\n)[\p{Zs}\t]*(").Append(TwoBranchesPattern).Append(@"|").Append(BranchWithEndPattern)
            .Append(@")").ToString();

        /// <summary>
        /// Built by string concatenation passed to the StringBuilder constructor rather than by
        /// chained Append, with the same kind of result. Since oddział is the lowest heading here,
        /// only §, art. and par. end it without an introduction.
        /// </summary>
        public static string BranchPattern =>
            new StringBuilder(@"(^|\n|\v)[\p{Zs}\t]*(?<" + PatternGroups.UNIT_NAME +
                              @">oddzia[lł]\s*(?<" + PatternGroups.UNIT_VALUE + @">([ivxlc]+|" +
                              wartoscLiczbaLiteraTylkoSpacja + @"|\w+)))\s*\.?\s*(§|art\.|par\.|" +
                              @"(?<" + PatternGroups.UNIT_INTRODUCTION + @">.*?([\n\v]+|$)))").ToString();

        #endregion

        #region Parts

        /// <summary>
        /// Part series: two consecutive część headings, or the last one running to the end.
        /// </summary>
        public static string PartsPattern => new StringBuilder()
            .Append(@"(^|\n)[\p{Zs}\t]*(").Append(TwoPartsPattern).Append(@"|").Append(PartWithEndPattern).Append(@")")
            .ToString();

        /// <summary>
        /// Splits one część heading; every lower heading word, from księga down to oddział, and §,
        /// art. or par. end it without an introduction.
        /// </summary>
        public static string PartPattern => new StringBuilder(@"(^|\n|\v)[\p{Zs}\t]*(?<")
            .Append(PatternGroups.UNIT_NAME).Append(@">cz[eę][sś][cć]\s*(?<").Append(PatternGroups.UNIT_VALUE)
            .Append(@">([ivxlc]+|").Append(wartoscLiczbaLiteraTylkoSpacja).Append(@"|\w+)))\s*\.?\s*(ksi[eę]ga\s|")
            .Append(@"tytu[lł]\s|dzia[lł]\s|rozdzia[łl]\s|oddzia[lł]\s|§|art\.|par\.|(?<").Append(PatternGroups.UNIT_INTRODUCTION)
            .Append(@">.*?([\n\v]+|$)))")
            .ToString();

        #endregion

        #region Titles

        /// <summary>
        /// Title series: two consecutive tytuł headings, or the last one running to the end.
        /// </summary>
        public static string TitlesPattern => new StringBuilder()
            .Append(@"(^|\n)[\p{Zs}\t]*(").Append(TwoTitlesPattern).Append(@"|").Append(TitleWithEndPattern).Append(@")")
            .ToString();

        /// <summary>
        /// Splits one tytuł heading; dział, rozdział, oddział, §, art. or par. end it without an
        /// introduction.
        /// </summary>
        public static string TitlePattern => new StringBuilder(@"(^|\n|\v)[\p{Zs}\t]*(?<").Append(PatternGroups.UNIT_NAME)
            .Append(@">tytu[lł]\s*(?<").Append(PatternGroups.UNIT_VALUE).Append(@">([ivxlc]+|")
            .Append(wartoscLiczbaLiteraTylkoSpacja).Append(@"|\w+)))\s*\.?\s*(dzia[lł]\s|rozdzia[łl]\s|oddzia[lł]\s|")
            .Append(@"§|art\.|par\.|(?<").Append(PatternGroups.UNIT_INTRODUCTION).Append(@">.*?([\n\v]+|$)))")
            .ToString();

        #endregion
        #endregion

        #region Attachments

        /// <summary>
        /// ATTACHMENT starts at the beginning, or after a line break not preceded by określa, and
        /// runs lazily until the next line that starts an attachment or the end. That next line
        /// falls under the same lookbehind, and its start marker is captured in NEXT_ATTACHMENT,
        /// outside ATTACHMENT.
        /// </summary>
        public static string AttachmentsPattern => new StringBuilder(@"(^|(?<!określa)(\n|\v))\s*(?<")
            .Append(PatternGroups.ATTACHMENT).Append(@">").Append(AttachmentStartPattern).Append(@".+?)(")
            .Append(@"(?<!określa)(\n|\v)\s*(?<").Append(PatternGroups.NEXT_ATTACHMENT).Append(@">")
            .Append(AttachmentStartPattern).Append(@")|$)").ToString();

        /// <summary>
        /// One attachment: an optional &lt;attachment&gt; tag, then a metric from
        /// AttachmentMetricCombinePattern, then lazy text to $.
        /// </summary>
        public static string AttachmentPattern => new StringBuilder(@"(^|\n|\v)\s*(?<").Append(PatternGroups.ATTACHMENT)
            .Append(@">(\<attachment\>\s*)?").Append(AttachmentMetricCombinePattern).Append(@".+?$)").ToString();

        /// <summary>
        /// Like AttachmentPattern, but the metric must come from
        /// AttachmentMetricCombineWithRefDatePattern, so a dated reference is required.
        /// </summary>
        public static string AttachmentWithRefDatePattern => new StringBuilder(@"(^|\n|\v)\s*(?<")
            .Append(PatternGroups.ATTACHMENT)
            .Append(@">(\<attachment\>\s*)?").Append(AttachmentMetricCombineWithRefDatePattern).Append(@".+?$)")
            .ToString();

        /// <summary>
        /// Only the full form, in which both the number and the act reference are required.
        /// </summary>
        public static string AttachmentMetricPattern =>
            new StringBuilder(@"(?<").Append(PatternGroups.ATTACHMENT_METRIC)
                .Append(@">")
                .Append(AttachmentMetricFullPattern).Append(@")").ToString();

        /// <summary>
        /// Alternatives are tried left to right, so the most complete form that fits wins. The
        /// order is full, number with optional reference, optional number with required reference,
        /// optional number with another reference type, and finally the bare word załącznik with ł
        /// and ą only.
        /// </summary>
        public static string AttachmentMetricCombinePattern => new StringBuilder(@"(?<")
            .Append(PatternGroups.ATTACHMENT_METRIC).Append(@">(")
            .Append(AttachmentMetricFullPattern).Append(@"|").Append(AttachmentMetricWithOptionalRefPattern)
            .Append(@"|").Append(AttachmentMetricWithOptionalNumberPattern)
            .Append(@"|").Append(AttachmentMetricWithOptionalNumberAndOtherRefTypesPattern)
            .Append(@"|załącznik))").ToString();

        /// <summary>
        /// Dated variant of the combined metric, offering only the full form and the
        /// optional-number form, both with a dated reference.
        /// </summary>
        public static string AttachmentMetricCombineWithRefDatePattern => new StringBuilder(@"(?<")
            .Append(PatternGroups.ATTACHMENT_METRIC).Append(@">(")
            .Append(AttachmentMetricFullWithRefDatePattern)
            .Append(@"|").Append(AttachmentMetricWithOptionalNumberWithRefDatePattern).Append(@"))").ToString();

        /// <summary>
        /// UNIT_VALUE is lazy and may not contain a double quote. In załącznik nr 2 do uchwały, it
        /// stops where do begins and is 2 with a trailing space, because AttachmentRefPattarn
        /// starts directly with do.
        /// </summary>
        public static string AttachmentNrValuePattarn =>
            new StringBuilder(@"(nr\s*(?<").Append(PatternGroups.UNIT_VALUE).Append(@">[^""]+?))")
                .ToString();

        /// <summary>
        /// Here nr is optional and UNIT_VALUE may hold any character; how far it reaches depends on
        /// what follows it in the combined pattern.
        /// </summary>
        public static string AttachmentNrOptionalValuePattarn =>
            new StringBuilder(@"((nr\s*)?(?<").Append(PatternGroups.UNIT_VALUE).Append(@">.+?))")
                .ToString();

        /// <summary>
        /// ATTACHMENT_REF begins at a genitive act type after do and whitespace, and ends lazily at
        /// the first line break, closing &lt;/attachment&gt; tag or end, with that terminator
        /// included in the group.
        /// </summary>
        public static string AttachmentRefPattarn =>
            new StringBuilder(@"(do\s+(?<").Append(PatternGroups.ATTACHMENT_REF).Append(@">")
                .Append(LegalActTypeGenitivePattern).Append(@".+?([\n\v]|\<\/attachment\>|$)))")
                .ToString();

        /// <summary>
        /// Same as AttachmentRefPattarn, but a date from LegalActInfoPatterns.dataAktu must occur
        /// before the terminator.
        /// </summary>
        public static string AttachmentRefWithDatePattarn =>
            new StringBuilder(@"(do\s+(?<").Append(PatternGroups.ATTACHMENT_REF).Append(@">")
                .Append(LegalActTypeGenitivePattern).Append(".+?").Append(LegalActInfoPatterns.dataAktu)
                .Append(@".*?([\n\v]|\<\/attachment\>|$)))")
                .ToString();

        /// <summary>
        /// Reference to one of the listed non-act document types after do, ended like
        /// AttachmentRefPattarn.
        /// </summary>
        public static string AttachmentRefOtherTypesPattarn =>
            new StringBuilder(@"(do\s+(?<").Append(PatternGroups.ATTACHMENT_REF)
                .Append(@">(regulaminu|informacji|ustawy|obwieszczenia|stanowiska).+?([\n\v]|\<\/attachment\>|$)))")
                .ToString();

        /// <summary>
        /// An attachment can begin in three ways. The first is the word załącznik, with ł or l and
        /// ą or a, followed by i, whitespace or 1 but not by zawiera or zawierają. The second is an
        /// &lt;attachment&gt; tag with at least one more character, and the third is tabela,
        /// optionally nr with one or two characters, then do. The lookahead skips whitespace, so
        /// załącznik zawiera is not a start.
        /// </summary>
        public static string AttachmentStartPattern => new StringBuilder(@"(za[łl][aą]cznik(i|\s|1)(?!\s*")
            .Append(@"zawiera(ją)?)|\<attachment\>.+?|tabela\s+(nr\s+.{1,2}\s+)?do)").ToString();

        /// <summary>
        /// załącznik, optional whitespace, an nr value and a reference, with all parts required.
        /// </summary>
        public static string AttachmentMetricFullPattern => new StringBuilder()
            .Append(@"za[łl][aą]cznik\s*").Append(AttachmentNrValuePattarn).Append(AttachmentRefPattarn).ToString();

        /// <summary>
        /// Same as AttachmentMetricFullPattern, with the dated reference.
        /// </summary>
        public static string AttachmentMetricFullWithRefDatePattern => new StringBuilder()
            .Append(@"za[łl][aą]cznik\s*").Append(AttachmentNrValuePattarn).Append(AttachmentRefWithDatePattarn).ToString();

        /// <summary>
        /// AttachmentRefPattarn is wrapped in its own parentheses, so the appended ? makes the
        /// whole reference optional.
        /// </summary>
        public static string AttachmentMetricWithOptionalRefPattern => new StringBuilder()
            .Append(@"za[łl][aą]cznik\s*").Append(AttachmentNrValuePattarn)
            .Append(AttachmentRefPattarn).Append(@"?").ToString();

        /// <summary>
        /// The appended ? follows the parenthesised AttachmentNrValuePattarn, so the whole nr part
        /// is optional while the reference stays required.
        /// </summary>
        public static string AttachmentMetricWithOptionalNumberPattern => new StringBuilder()
            .Append(@"za[łl][aą]cznik\s*").Append(AttachmentNrValuePattarn)
            .Append(@"?").Append(AttachmentRefPattarn).ToString();

        /// <summary>
        /// Optional number with a required dated reference.
        /// </summary>
        public static string AttachmentMetricWithOptionalNumberWithRefDatePattern => new StringBuilder()
            .Append(@"za[łl][aą]cznik\s*").Append(AttachmentNrValuePattarn)
            .Append(@"?").Append(AttachmentRefWithDatePattarn).ToString();

        /// <summary>
        /// Optional number with a reference to one of the other document types from
        /// AttachmentRefOtherTypesPattarn.
        /// </summary>
        public static string AttachmentMetricWithOptionalNumberAndOtherRefTypesPattern =>
            new StringBuilder(@"za[łl][aą]cznik\s*").Append(AttachmentNrValuePattarn).Append(@"?")
                .Append(AttachmentRefOtherTypesPattarn).ToString();

        /// <summary>
        /// Loosest metric: załącznik followed by an optional nr and a lazy UNIT_VALUE of any
        /// characters.
        /// </summary>
        public static string AttachmentMetricSimplePattern =>
            new StringBuilder(@"za[łl][aą]cznik\s*")
                .Append(AttachmentNrOptionalValuePattarn).ToString();

        /// <summary>
        /// ATTACHMENT_METRIC is the lazy text between &lt;attachment&gt; and the first
        /// &lt;/attachment&gt; after it.
        /// </summary>
        public static string AttachmentMetricFromTablePattern =>
            new StringBuilder(@"\<attachment\>(?<").Append(PatternGroups.ATTACHMENT_METRIC).Append(@">.+?)")
                .Append(@"\<\/attachment\>").ToString();

        #endregion

        /// <summary>
        /// Matches when the text has at least one article or paragraph at a line start, through
        /// either series pattern.
        /// </summary>
        public static string HasUnitsPattern =>
            new StringBuilder("(").Append(ArticlesPattern).Append("|").Append(ParagraphsPattern).Append(")")
                .ToString();

        /// <summary>
        /// Unit value: digits, then optionally either one letter other than i after horizontal
        /// spaces or a run of lowercase letters, then any dots, then an optional
        /// wartoscPrimTylkoSpacja suffix. For example 12a, 5 b, 3[1] and 4'' all match whole. For 5
        /// i only 5 is taken, because the spaced-letter branch excludes i.
        /// </summary>
        public static string wartoscLiczbaLiteraTylkoSpacja => new StringBuilder(@"([0-9]+")
            .Append(@"(((\p{Zs}+([a-h]|[j-z]))|[a-z]*)?\.*(").Append(wartoscPrimTylkoSpacja).Append(@")?)")
            .Append(@")").ToString();

        /// <summary>
        /// Letter value: horizontal spaces followed by one letter other than i, or a run of
        /// lowercase letters, in which i is allowed, so i and aa both match.
        /// </summary>
        public static string wartoscLiteraTylkoSpacja => new StringBuilder(@"((\p{Zs}+([a-h]|[j-z]))|[a-z]+)")
            .ToString();

        #region WithSeriesOfUnits
        #region Subheadings

        /// <summary>
        /// FIRST_UNIT is a line starting with a word character, up to an atomic run of line breaks
        /// that it keeps and never gives back to the following \s*. SECOND_UNIT is the next such
        /// line, up to a break or the end.
        /// </summary>
        public static string TwoSubheadingsPattern => new StringBuilder(@"(?<")
            .Append(PatternGroups.FIRST_UNIT).Append(@">\w.+?(?>[\n\v]+))\s*(?<")
            .Append(PatternGroups.SECOND_UNIT).Append(@">\w.+?)(\n|\v|$)").ToString();

        /// <summary>
        /// Last subheading: the line and any trailing breaks up to the end.
        /// </summary>
        public static string SubheadingWithEndPattern => new StringBuilder(@"(?<")
            .Append(PatternGroups.FIRST_UNIT).Append(@">\w.+?(?>[\n\v]*)$)").ToString();

        #endregion

        #region Books

        /// <summary>
        /// FIRST_UNIT runs lazily from the first book heading to a line-break run followed by the
        /// next heading; SECOND_UNIT holds only that next heading word.
        /// </summary>
        public static string TwoBooksPattern =>
            new StringBuilder(@"(?<").Append(PatternGroups.FIRST_UNIT)
                .Append(@">ksi[eęga].*?(?>[\n\v]+))\s*(?<").Append(PatternGroups.SECOND_UNIT)
                .Append(@">ksi[eę]ga)").ToString();

        /// <summary>
        /// Last book heading, together with whatever follows it up to the end.
        /// </summary>
        public static string BookWithEndPattern => new StringBuilder(@"(?<")
            .Append(PatternGroups.FIRST_UNIT).Append(@">ksi[eęga].*?(?>[\n\v]*)$)")
            .ToString();

        #endregion

        #region Chapters

        /// <summary>
        /// Two consecutive chapters: FIRST_UNIT runs from rozdział up to the atomic break run, and
        /// SECOND_UNIT holds only the next rozdział and one whitespace character.
        /// </summary>
        public static string TwoChaptersPattern =>
            new StringBuilder(@"(?<").Append(PatternGroups.FIRST_UNIT)
                .Append(@">rozdzia[lł]\s+.*?(?>[\n\v]+))\s*(?<").Append(PatternGroups.SECOND_UNIT)
                .Append(@">rozdzia[lł]\s)").ToString();

        /// <summary>
        /// Last chapter, up to the end with any trailing breaks.
        /// </summary>
        public static string ChapterWithEndPattern => new StringBuilder(@"(?<")
            .Append(PatternGroups.FIRST_UNIT).Append(@">rozdzia[lł]\s+.*?(?>[\n\v]*)$)").ToString();

        #endregion

        #region Sections

        /// <summary>
        /// Two consecutive dział headings, captured like TwoChaptersPattern.
        /// </summary>
        public static string TwoSectionsPattern =>
            new StringBuilder(@"(?<").Append(PatternGroups.FIRST_UNIT)
                .Append(@">dzia[lł]\s+.*?(?>[\n\v]+))\s*(?<")
                .Append(PatternGroups.SECOND_UNIT).Append(@">dzia[lł]\s)").ToString();

        /// <summary>
        /// Last dział, up to the end.
        /// </summary>
        public static string SectionWithEndPattern => new StringBuilder(@"(?<")
            .Append(PatternGroups.FIRST_UNIT).Append(@">dzia[lł]\s+.*?(?>[\n\v]*)$)").ToString();

        #endregion

        #region Branches

        /// <summary>
        /// Two consecutive oddział headings, captured like TwoChaptersPattern.
        /// </summary>
        public static string TwoBranchesPattern =>
            new StringBuilder(@"(?<" + PatternGroups.FIRST_UNIT + @">oddzia[lł]\s+.*?(?>[\n\v]+))\s*(?<" +
                              PatternGroups.SECOND_UNIT + @">oddzia[lł]\s)").ToString();

        /// <summary>
        /// Last oddział, up to the end.
        /// </summary>
        public static string BranchWithEndPattern =>
            new StringBuilder(@"(?<" + PatternGroups.FIRST_UNIT + @">oddzia[lł]\s+.*?(?>[\n\v]*)$)").ToString();

        #endregion

        #region Parts

        /// <summary>
        /// Two consecutive część headings, captured like TwoChaptersPattern.
        /// </summary>
        public static string TwoPartsPattern =>
            new StringBuilder(@"(?<").Append(PatternGroups.FIRST_UNIT)
                .Append(@">cz[eę][sś][cć]\s+.*?(?>[\n\v]+))\s*(?<")
                .Append(PatternGroups.SECOND_UNIT).Append(@">cz[eę][sś][cć]\s)").ToString();

        /// <summary>
        /// Last część, up to the end.
        /// </summary>
        public static string PartWithEndPattern => new StringBuilder(@"(?<")
            .Append(PatternGroups.FIRST_UNIT).Append(@">cz[eę][sś][cć]\s+.*?(?>[\n\v]*)$)").ToString();

        #endregion

        #region Titles

        /// <summary>
        /// Two consecutive tytuł headings, captured like TwoChaptersPattern.
        /// </summary>
        public static string TwoTitlesPattern =>
            new StringBuilder(@"(?<").Append(PatternGroups.FIRST_UNIT)
                .Append(@">tytu[lł]\s+.*?(?>[\n\v]+))\s*(?<")
                .Append(PatternGroups.SECOND_UNIT).Append(@">tytu[lł]\s)").ToString();

        /// <summary>
        /// Last tytuł, up to the end.
        /// </summary>
        public static string TitleWithEndPattern => new StringBuilder(@"(?<")
            .Append(PatternGroups.FIRST_UNIT).Append(@">tytu[lł]\s+.*?(?>[\n\v]*)$)").ToString();

        #endregion
        #endregion

        #region RegularPattern

        #region Articles

        /// <summary>
        /// After the value, (\s*|[0-9]) accepts whitespace or one digit. The first article then
        /// runs lazily to an atomic line-break run, and SECOND_UNIT captures the whole next art.
        /// line with its terminating break, if any.
        /// </summary>
        private static string TwoArticlesPattern => new StringBuilder(@"(?<").Append(PatternGroups.FIRST_UNIT)
            .Append(@">art\.\s*(?<").Append(PatternGroups.FIRST_UNIT_VALUE).Append(@">").Append(wartoscLiczbaLiteraTylkoSpacja)
            .Append(@")(\s*|[0-9]).+?(?>[\n\v]+))(\s*(?<")
            .Append(PatternGroups.SECOND_UNIT).Append(@">art\.\s*(?<").Append(PatternGroups.SECOND_UNIT_VALUE)
            .Append(@">").Append(wartoscLiczbaLiteraTylkoSpacja).Append(@")\s*.+?(\n|\v|$)))")
            .ToString();

        /// <summary>
        /// Last article: its text and any trailing line breaks must reach the end of input.
        /// </summary>
        private static string ArticleWithEndPattern => new StringBuilder(@"(?<").Append(PatternGroups.FIRST_UNIT)
            .Append(@">art\.\s*(?<").Append(PatternGroups.FIRST_UNIT_VALUE).Append(@">").Append(wartoscLiczbaLiteraTylkoSpacja)
            .Append(@")(\s*|[0-9]).+?(?>[\n\v]*)$)").ToString();

        #endregion

        #region Paragraphs

        /// <summary>
        /// UNIT_INTRODUCTION ends with the atomic break run, so it keeps its line breaks. The next
        /// line must start with a, 1 or a pauza marker for this form to apply.
        /// </summary>
        private static string ParagraphWithChildrenPattern => new StringBuilder(@"(§|par\.)\s*(?<")
            .Append(PatternGroups.UNIT_VALUE).Append(@">").Append(wartoscLiczbaLiteraTylkoSpacja).Append(@")\.?\s*(?<")
            .Append(PatternGroups.UNIT_INTRODUCTION).Append(@">(.*?|[0-9].*?)(?>[\n\v]+))\s*(?<")
            .Append(PatternGroups.CHILD_UNIT).Append(@">((a|1)\s*(\.|\))|").Append(RegulationPatterns.pauza)
            .Append(@"))").ToString();

        /// <summary>
        /// Paragraph with no child: the introduction, its trailing breaks and any whitespace must
        /// reach the end.
        /// </summary>
        private static string ParagraphWithoutChildrenPattern => new StringBuilder(@"(§|par\.)\s*(?<")
            .Append(PatternGroups.UNIT_VALUE).Append(@">").Append(wartoscLiczbaLiteraTylkoSpacja).Append(@")\.?\s*(?<")
            .Append(PatternGroups.UNIT_INTRODUCTION).Append(@">(.*?|[0-9].*?)(?>[\n\v]*)\s*$)").ToString();

        /// <summary>
        /// Two consecutive paragraphs, captured like TwoArticlesPattern but with § or par. as the
        /// marker.
        /// </summary>
        private static string TwoParagraphsPattern => new StringBuilder(@"(?<").Append(PatternGroups.FIRST_UNIT)
            .Append(@">(§|par\.)\s*(?<").Append(PatternGroups.FIRST_UNIT_VALUE).Append(@">")
            .Append(wartoscLiczbaLiteraTylkoSpacja).Append(@")(\s*|[0-9]).+?(?>[\n\v]+))(\s*(?<")
            .Append(PatternGroups.SECOND_UNIT).Append(@">(§|par\.)\s*(?<").Append(PatternGroups.SECOND_UNIT_VALUE)
            .Append(@">").Append(wartoscLiczbaLiteraTylkoSpacja).Append(@")\s*.+?(\n|\v|$)))").ToString();

        /// <summary>
        /// Last paragraph, running to the end.
        /// </summary>
        private static string ParagraphWithEndPattern => new StringBuilder(@"(?<").Append(PatternGroups.FIRST_UNIT)
            .Append(@">(§|par\.)\s*(?<").Append(PatternGroups.FIRST_UNIT_VALUE).Append(@">")
            .Append(wartoscLiczbaLiteraTylkoSpacja).Append(@")(\s*|[0-9]).+?(?>[\n\v]*)$)").ToString();

        #endregion

        #region SubParagraphs

        /// <summary>
        /// Two consecutive sub-paragraphs, each a value followed by a dot; the second is captured
        /// to its line break or the end.
        /// </summary>
        private static string TwoSubParagraphsPattern => new StringBuilder(@"(?<").Append(PatternGroups.FIRST_UNIT)
            .Append(@">(?<").Append(PatternGroups.FIRST_UNIT_VALUE).Append(@">").Append(wartoscLiczbaLiteraTylkoSpacja)
            .Append(@")\s*\.\s*.+?(?>[\n\v]+))(\s*(?<").Append(PatternGroups.SECOND_UNIT).Append(@">(?<")
            .Append(PatternGroups.SECOND_UNIT_VALUE).Append(@">").Append(wartoscLiczbaLiteraTylkoSpacja)
            .Append(@")\s*\.\s*.+?(\n|\v|$)))").ToString();

        /// <summary>
        /// Last sub-paragraph, running to the end.
        /// </summary>
        private static string SubParagraphWithEndPattern => new StringBuilder(@"(?<").Append(PatternGroups.FIRST_UNIT)
            .Append(@">(?<").Append(PatternGroups.FIRST_UNIT_VALUE).Append(@">").Append(wartoscLiczbaLiteraTylkoSpacja)
            .Append(@")\s*\.\s*.+?(?>[\n\v]*)$)").ToString();

        #endregion

        #region Points

        /// <summary>
        /// Two consecutive points, each a value followed by a closing parenthesis.
        /// </summary>
        private static string TwoPointsPattern => new StringBuilder(@"(?<").Append(PatternGroups.FIRST_UNIT)
            .Append(@">(?<").Append(PatternGroups.FIRST_UNIT_VALUE).Append(@">").Append(wartoscLiczbaLiteraTylkoSpacja)
            .Append(@")\s*\)\s*.+?(?>[\n\v]+))(\s*(?<").Append(PatternGroups.SECOND_UNIT)
            .Append(@">(?<").Append(PatternGroups.SECOND_UNIT_VALUE).Append(@">").Append(wartoscLiczbaLiteraTylkoSpacja)
            .Append(@")\s*\)\s*.+?(\n|\v|$)))").ToString();

        /// <summary>
        /// Last point, running to the end.
        /// </summary>
        private static string PointWithEndPattern => new StringBuilder(@"(?<").Append(PatternGroups.FIRST_UNIT)
            .Append(@">(?<").Append(PatternGroups.FIRST_UNIT_VALUE).Append(@">").Append(wartoscLiczbaLiteraTylkoSpacja)
            .Append(@")\s*\)\s*.+?(?>[\n\v]*)$)").ToString();

        #endregion

        #region Letters

        /// <summary>
        /// Two consecutive letter units; this pattern carries its own line-start prefix in addition
        /// to the one LettersPattern adds.
        /// </summary>
        private static string TwoLettersPattern => new StringBuilder(@"(^|\n|\v)\s*(?<")
            .Append(PatternGroups.FIRST_UNIT).Append(@">(?<").Append(PatternGroups.FIRST_UNIT_VALUE).Append(@">")
            .Append(wartoscLiteraTylkoSpacja).Append(@")\s*\)\s*.+?(?>[\n\v]+))(\s*(?<")
            .Append(PatternGroups.SECOND_UNIT).Append(@">(?<").Append(PatternGroups.SECOND_UNIT_VALUE).Append(@">")
            .Append(wartoscLiteraTylkoSpacja).Append(@")\s*\)\s*.+?(\n|\v|$)))").ToString();

        /// <summary>
        /// Last letter unit, running to the end.
        /// </summary>
        private static string LetterWithEndPattern => new StringBuilder(@"(?<").Append(PatternGroups.FIRST_UNIT)
            .Append(@">(?<").Append(PatternGroups.FIRST_UNIT_VALUE).Append(@">").Append(wartoscLiteraTylkoSpacja)
            .Append(@")\s*\)\s*.+?(?>[\n\v]*)$)").ToString();

        #endregion

        #region Dashes

        /// <summary>
        /// Two consecutive first-level dash units. In each, the marker must be followed, after
        /// optional whitespace, by RegulationPatterns.not_pauza before the text begins.
        /// </summary>
        private static string TwoDashesPattern => new StringBuilder(@"(?<").Append(PatternGroups.FIRST_UNIT)
            .Append(@">(?<").Append(PatternGroups.FIRST_UNIT_VALUE).Append(@">").Append(RegulationPatterns.pauza)
            .Append(@"{1})\s*").Append(RegulationPatterns.not_pauza).Append(@".+?(?>[\n\v]+))(\s*(?<")
            .Append(PatternGroups.SECOND_UNIT).Append(@">(?<").Append(PatternGroups.SECOND_UNIT_VALUE).Append(@">")
            .Append(RegulationPatterns.pauza).Append(@"{1})\s*").Append(RegulationPatterns.not_pauza)
            .Append(@".+?(\n|\v|$)))").ToString();

        /// <summary>
        /// Last first-level dash unit, running to the end.
        /// </summary>
        private static string DashWithEndPattern => new StringBuilder(@"(?<")
            .Append(PatternGroups.FIRST_UNIT).Append(@">(?<").Append(PatternGroups.FIRST_UNIT_VALUE).Append(@">")
            .Append(RegulationPatterns.pauza).Append(@"{1})\s*").Append(RegulationPatterns.not_pauza)
            .Append(@".+?(?>[\n\v]*)$)").ToString();

        /// <summary>
        /// Two consecutive second-level dash units.
        /// </summary>
        private static string TwoDoubleDashesPattern => new StringBuilder(@"(?<").Append(PatternGroups.FIRST_UNIT)
            .Append(@">(?<").Append(PatternGroups.FIRST_UNIT_VALUE).Append(@">").Append(RegulationPatterns.pauza)
            .Append(@"{2})\s*").Append(RegulationPatterns.not_pauza).Append(@".+?(?>[\n\v]+))(\s*(?<")
            .Append(PatternGroups.SECOND_UNIT).Append(@">(?<").Append(PatternGroups.SECOND_UNIT_VALUE).Append(@">")
            .Append(RegulationPatterns.pauza).Append(@"{2})\s*")
            .Append(RegulationPatterns.not_pauza).Append(@".+?(\n|\v|$)))").ToString();

        /// <summary>
        /// Last second-level dash unit.
        /// </summary>
        private static string DoubleDashWithEndPattern => new StringBuilder(@"(?<")
            .Append(PatternGroups.FIRST_UNIT).Append(@">(?<").Append(PatternGroups.FIRST_UNIT_VALUE).Append(@">")
            .Append(RegulationPatterns.pauza).Append(@"{2})\s*").Append(RegulationPatterns.not_pauza)
            .Append(@".+?(?>[\n\v]*)$)").ToString();

        /// <summary>
        /// Two consecutive third-level dash units.
        /// </summary>
        private static string TwoTripleDashesPattern => new StringBuilder(@"(?<").Append(PatternGroups.FIRST_UNIT)
            .Append(@">(?<").Append(PatternGroups.FIRST_UNIT_VALUE).Append(@">").Append(RegulationPatterns.pauza)
            .Append(@"{3})\s*").Append(RegulationPatterns.not_pauza).Append(@".+?(?>[\n\v]+))(\s*(?<")
            .Append(PatternGroups.SECOND_UNIT).Append(@">(?<").Append(PatternGroups.SECOND_UNIT_VALUE).Append(@">")
            .Append(RegulationPatterns.pauza).Append(@"{3})\s*").Append(RegulationPatterns.not_pauza)
            .Append(@".+?(\n|\v|$)))").ToString();

        /// <summary>
        /// Last third-level dash unit.
        /// </summary>
        private static string TripleDashWithEndPattern => new StringBuilder(@"(?<").Append(PatternGroups.FIRST_UNIT)
            .Append(@">(?<").Append(PatternGroups.FIRST_UNIT_VALUE).Append(@">").Append(RegulationPatterns.pauza)
            .Append(@"{3})\s*").Append(RegulationPatterns.not_pauza).Append(@".+?(?>[\n\v]*)$)").ToString();

        /// <summary>
        /// Two consecutive fourth-level dash units.
        /// </summary>
        private static string TwoQuadrupleDashesPattern => new StringBuilder(@"(?<").Append(PatternGroups.FIRST_UNIT)
            .Append(@">(?<").Append(PatternGroups.FIRST_UNIT_VALUE).Append(@">").Append(RegulationPatterns.pauza)
            .Append(@"{4})\s*").Append(RegulationPatterns.not_pauza).Append(@".+?(?>[\n\v]+))(\s*(?<")
            .Append(PatternGroups.SECOND_UNIT).Append(@">(?<").Append(PatternGroups.SECOND_UNIT_VALUE).Append(@">")
            .Append(RegulationPatterns.pauza).Append(@"{4})\s*")
            .Append(RegulationPatterns.not_pauza).Append(@".+?(\n|\v|$)))").ToString();

        /// <summary>
        /// Last fourth-level dash unit.
        /// </summary>
        private static string QuadrupleDashWithEndPattern => new StringBuilder(@"(?<").Append(PatternGroups.FIRST_UNIT)
            .Append(@">(?<").Append(PatternGroups.FIRST_UNIT_VALUE).Append(@">").Append(RegulationPatterns.pauza)
            .Append(@"{4})\s*").Append(RegulationPatterns.not_pauza).Append(@".+?(?>[\n\v]*)$)").ToString();

        /// <summary>
        /// Two consecutive fifth-level dash units.
        /// </summary>
        private static string TwoFifthDashesPattern => new StringBuilder(@"(?<").Append(PatternGroups.FIRST_UNIT)
            .Append(@">(?<").Append(PatternGroups.FIRST_UNIT_VALUE).Append(@">").Append(RegulationPatterns.pauza)
            .Append(@"{5})\s*").Append(RegulationPatterns.not_pauza).Append(@".+?(?>[\n\v]+))(\s*(?<")
            .Append(PatternGroups.SECOND_UNIT).Append(@">(?<").Append(PatternGroups.SECOND_UNIT_VALUE).Append(@">")
            .Append(RegulationPatterns.pauza).Append(@"{5})\s*")
            .Append(RegulationPatterns.not_pauza).Append(@".+?(\n|\v|$)))").ToString();

        /// <summary>
        /// Last fifth-level dash unit.
        /// </summary>
        private static string FifthDashWithEndPattern => new StringBuilder(@"(?<").Append(PatternGroups.FIRST_UNIT)
            .Append(@">(?<").Append(PatternGroups.FIRST_UNIT_VALUE).Append(@">").Append(RegulationPatterns.pauza)
            .Append(@"{5})\s*").Append(RegulationPatterns.not_pauza).Append(@".+?(?>[\n\v]*)$)")
            .ToString();

        #endregion
        #endregion

        #region AttachmentSpecificPatterns

        /// <summary>
        /// Value suffix, used only by wartoscLiczbaLiteraTylkoSpacja. It is either a bracketed part
        /// of digits or letters with an optional letter suffix and dots, such as [2a], or one or
        /// more apostrophes, such as ''.
        /// </summary>
        private static string wartoscPrimTylkoSpacja => new StringBuilder(@"(\[")
            .Append(@"([0-9a-z]+").Append(@"((\p{Zs}+([a-h]|[j-z]))|[a-z]*)?").Append(@"\.*)")
            .Append(@"\]|\'+)").ToString();
        #endregion
    }
}
