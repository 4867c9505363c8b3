/*
 * Builds regular-expression source strings for recognizing three kinds of Polish legal documents:
 * resolutions of a regional accounting chamber board that annul or fault another act, voivode
 * supervisory decisions, and court judgments. The Is… properties chain section patterns in
 * document order, each section a named group (METRIC, LEGAL_BASIS, CONCLUSION, REASON and others),
 * so one match splits a whole text into parts. The …MetricDetails… properties re-parse a captured
 * header in different orders of act type, number, issuing body and date. Nothing is cached: each
 * property builds a new string on every read, and all of them depend on shared fragments from
 * LegalActInfoPatterns, LegalBasisPatterns and LegalActPatterns.
 */
using System.Text;
using Solmeren.Recognition.Shared.Patterns;

namespace Solmeren.Recognition.LegalAct.Consts.Patterns
{
    public static class AnnulLegalActPatterns
    {
        /// <summary>
        /// Sections run in a fixed order: METRIC, then LEGAL_BASIS, CONCLUSION and the shared
        /// reason pattern. Each group ends in a lazy .+?, so a section stretches only until the
        /// next section's opening words can match.
        /// </summary>
        public static string IsAnnulResolutionPattern =>
            new StringBuilder(AnnulResolutionMetricPattern).Append(AnnulResolutionLegalBasisPattern)
                .Append(AnnulResolutionConclusionPattern).Append(LegalActPatterns.ReasonPattern).ToString();

        /// <summary>
        /// Adds COURT_COMPOSITION between the header and the legal basis. Both METRIC and
        /// COURT_COMPOSITION contain a LEGISLATIVE_BODY group, so in .NET that group name appears
        /// twice; Groups["LEGISLATIVE_BODY"] holds the last successful capture and its Captures
        /// list holds both.
        /// </summary>
        public static string IsAnnulResolutionWithCompositionPattern =>
            new StringBuilder(AnnulResolutionMetricPattern).Append(AnnulResolutionCompositionPattern)
                .Append(AnnulResolutionLegalBasisPattern)
                .Append(AnnulResolutionConclusionPattern).Append(LegalActPatterns.ReasonPattern).ToString();

        /// <summary>
        /// The closing group accepts either the shared reason pattern or the supervisory one, which
        /// needs a newline followed by a statement about when the resolution was delivered or
        /// adopted.
        /// </summary>
        public static string IsSupervisoryPattern =>
            new StringBuilder(SupervisoryMetricPattern)
                .Append(LegalBasisPattern).Append(SupervisoryConclusionPattern)
                .Append("(").Append(LegalActPatterns.ReasonPattern).Append("|").Append(SupervisoryReasonPattern)
                .Append(")").ToString();

        /// <summary>
        /// The "?" appended after SignaturePattern makes the whole signature group optional,
        /// because that pattern is wrapped in parentheses. The final "(reason|$)" allows a judgment
        /// that ends right after its conclusion or signature, with no reasoning section.
        /// </summary>
        public static string IsJudgmentPattern =>
            new StringBuilder(JudgmentMetricPattern)
                .Append(CountCompositionPattern).Append(JudgmentSubjectMatterPattern)
                .Append(JudgmentConclusionPattern).Append(SignaturePattern).Append("?").Append("(")
                .Append(LegalActPatterns.ReasonPattern).Append("|$)").ToString();

        /// <summary>
        /// Matches an attestation line such as "za zgodność z oryginałem" and then lazily takes as
        /// little text as possible after it.
        /// </summary>
        public static string SignaturePattern =>
            "((za\\s+zgodność\\s+z\\s+oryginałem|na\\s+oryginale\\s+właściwe\\s+podpisy).*?)";


        /// <summary>
        /// The header may begin with an optional "sygn. akt …" line before the judgment keyword. It
        /// must start at the beginning of the input or after a newline or vertical tab.
        /// </summary>
        public static string JudgmentMetricPattern => new StringBuilder("(?<")
            .Append("METRIC").Append(">(^|\\n|\\v)\\s*(sygn\\.\\s*akt.+?)?")
            .Append(LegalActInfoPatterns.wyrok).Append(".+?)").ToString();

        /// <summary>
        /// Header variant in which the case signature comes before the act type. The date may be
        /// given either by the shared dataAktu fragment or by the local JudgmentDatePattern.
        /// </summary>
        public static string JudgmentMetricDetailsNumberBeforeTypePattern => new StringBuilder(LegalActInfoPatterns
                .JudgmentSignaturePattern).Append(JudgmentLegalActTypePattern).Append("(").Append(LegalActInfoPatterns.dataAktu)
            .Append("|").Append(JudgmentDatePattern).Append(")")
            .ToString();

        /// <summary>
        /// Header variant ordered as type, signature, court in the genitive, then date. Here only
        /// dataAktu is accepted as the date.
        /// </summary>
        public static string JudgmentMetricDetailsPattern => new StringBuilder(JudgmentLegalActTypePattern)
            .Append(LegalActInfoPatterns.JudgmentSignaturePattern)
            .Append(LegalActInfoPatterns.JudgmentLegislativeBodyGenitivePattern).Append(LegalActInfoPatterns.dataAktu)
            .ToString();

        /// <summary>
        /// Same as JudgmentMetricDetailsPattern, except that the court comes before the signature.
        /// </summary>
        public static string JudgmentMetricDetailsLegislativeBodyBeforeNumberPattern => new StringBuilder(JudgmentLegalActTypePattern)
            .Append(LegalActInfoPatterns.JudgmentLegislativeBodyGenitivePattern)
            .Append(LegalActInfoPatterns.JudgmentSignaturePattern).Append(LegalActInfoPatterns.dataAktu)
            .ToString();

        /// <summary>
        /// Header variant with no court name, where the date may take either form.
        /// </summary>
        public static string JudgmentMetricDetailsWithoutLegislativeBodyPattern => new StringBuilder(
                JudgmentLegalActTypePattern)
            .Append(LegalActInfoPatterns.JudgmentSignaturePattern).Append("(").Append(LegalActInfoPatterns.dataAktu)
            .Append("|").Append(JudgmentDatePattern).Append(")")
            .ToString();

        /// <summary>
        /// The date comes before the signature, and the trailing "$" requires the signature to end
        /// the header. The "\\s+" is required between the date and the signature.
        /// </summary>
        public static string JudgmentMetricDetailsWithoutLegislativeBodyDateBeforeNumberPattern =>
            new StringBuilder(JudgmentLegalActTypePattern)
                .Append("(").Append(LegalActInfoPatterns.dataAktu)
                .Append("|").Append(JudgmentDatePattern).Append(")\\s+")
                .Append(LegalActInfoPatterns.JudgmentSignaturePattern).Append("$")
                .ToString();


        /// <summary>
        /// "dn(ia|.)" accepts "dnia" or "dn" followed by any one character, since the dot is not
        /// escaped. DATE takes either a 1–2 digit day lazily up to a four-digit year, or day,
        /// separator, a 1–2 character Arabic or Roman month, separator, and a 2–4 digit year. For
        /// example, "dnia 5 marca 2020 r." gives DATE "5 marca 2020", and the optional "r."/"roku"
        /// suffix stays outside DATE.
        /// </summary>
        public static string JudgmentDatePattern =>
            "((dn(ia|.)\\s*)(?<DATE>(([0-9]{1,2}.*?[0-9]{4})|([0-9]{1,2}[\\.\\s\\-]+[0-9IVX]{1,2}[\\.\\s\\-][0-9]{2,4})))(\\s*r(oku)?\\.?)?)";

        /// <summary>
        /// Also absorbs the optional formula "w imieniu rzeczypospolitej polskiej" that follows the
        /// judgment keyword, so later fragments start after it.
        /// </summary>
        public static string JudgmentLegalActTypePattern => new StringBuilder("(?<")
            .Append("LEGAL_ACT_TYPE").Append(">").Append(LegalActInfoPatterns.wyrok)
            .Append(")\\s+(w\\s+imieniu\\s+rzeczypospolitej\\s+polskiej\\s+)?").ToString();

        /// <summary>
        /// The composition line must start on a new line with a court name and contain "w
        /// składzie". Because it nests JudgmentLegislativeBodyPattern, the court is also captured
        /// as LEGISLATIVE_BODY.
        /// </summary>
        public static string CountCompositionPattern => new StringBuilder("(?<")
            .Append("COURT_COMPOSITION").Append(">(^|\\n|\\v)\\s*")
            .Append(JudgmentLegislativeBodyPattern).Append("w\\s+składzie.+?)").ToString();

        /// <summary>
        /// Requires "po rozpatrzeniu" or "po rozpoznaniu" (and the "rozpozzniu" spelling as
        /// written), followed by mention of a complaint or a cassation complaint. An optional
        /// "stwierdzającego nieważność" clause can be included before the lazy tail.
        /// </summary>
        public static string JudgmentSubjectMatterPattern =>
            new StringBuilder("(?<").Append("JUDGMENT_SUBJECT_MATTER")
                .Append(">(^|\\n|\\v)?\\s*po\\s+(rozpatrzeniu|rozpozn(a|z)niu).+?((sprawy|na\\s+rozprawie|w\\s+sprawie).*?z(e|a)\\s+skarg(i)?|skarg(i)?\\s+kasacyjn(ej|ych))(.+?stwierdzającego\\s+nieważność)?.+?)")
                .ToString();

        /// <summary>
        /// The operative part may start with "1.", "1)", "I.", "I)" or a dash taken from
        /// RegulationPatterns.pauza. It is recognized by verbs such as uchyla, unieważnia, zasądza,
        /// stwierdza nieważność/że/niezgodność z prawem, or oddala skargę/skargi.
        /// </summary>
        public static string JudgmentConclusionPattern => new StringBuilder("(?<")
            .Append("CONCLUSION")
            .Append(">((^|\\n|\\v)\\s*)?((1(\\.|\\))|I(\\.|\\))|")
            .Append(RegulationPatterns.pauza)
            .Append(")\\s*)?(uchyla|unieważnia|zasądza|stwierdza(\\s+nieważność|(\\,)?\\s+że|\\s+niezgodność\\s+z\\s+prawem)|nieważność|oddala\\s+skarg(ę|i)).+?)")
            .ToString();

        /// <summary>
        /// Matches naczelny or wojewódzki sąd, with an optional court type, plus a lazy tail. The
        /// caller's next literal, such as "w\\s+składzie", decides where the tail stops.
        /// </summary>
        public static string JudgmentLegislativeBodyPattern => new StringBuilder("(?<")
            .Append("LEGISLATIVE_BODY")
            .Append(">(naczelny|wojewódzki)\\s*s[ąa]d\\s*(administracyjny|rejonowy|najwyższy|okręgowy|apelacyjny)?.+?)").ToString();

        public static string LegalBasisPattern => new StringBuilder("(?<")
            .Append("LEGAL_BASIS")
            .Append(">(^|\\n|\\v)?").Append(LegalBasisPatterns.naPodstawie)
            .Append(".+?)").ToString();

        /// <summary>
        /// The header either starts after a comma (optionally followed by "dnia") or after
        /// "wojewoda" and some text, or at the beginning of a line. In every case it must then
        /// reach the supervisory act type.
        /// </summary>
        public static string SupervisoryMetricPattern => new StringBuilder("(?<")
            .Append("METRIC")
            .Append(">((,\\s+(dnia)?|wojewoda).+?|(^|\\n|\\v)\\s*)").Append(SupervisoryLegalActTypePattern).Append(".*?)")
            .ToString();

        public static string SupervisoryLegalActTypePattern => new StringBuilder("(?<")
            .Append("LEGAL_ACT_TYPE").Append(">(").Append(LegalActInfoPatterns.rozstrzygniecie_nadzorcze)
            .Append("|").Append(LegalActInfoPatterns.wskazanie_nadzorcze).Append("))")
            .ToString();

        /// <summary>
        /// The spaced-letter alternatives, such as s\\s*t\\s*w…, also match letter-spaced headings
        /// like "s t w i e r d z a m". The list covers declaring nullity, pointing out a minor
        /// breach of law, "postanawiam", "prostuję" and "wskazuję".
        /// </summary>
        public static string SupervisoryConclusionPattern => new StringBuilder("(?<")
            .Append("CONCLUSION")
            .Append(
                ">(s\\s*t\\s*w\\s*i\\s*e\\s*r\\s*d\\s*z\\s*a\\s*m(,)?(\\s+w\\s+(części|całości))?\\s+n\\s*i\\s*e\\s*w\\s*a\\s*ż\\s*n\\s*o\\s*ś\\s*ć|orzekam\\s+(o\\s+nieważności|nieważność)|stwierdza(m)?\\s+się\\s+nieważność|wskazuje\\s+się\\s+na\\s+nieistotne\\s+naruszenie\\s+prawa|p\\s*o\\s*s\\s*t\\s*a\\s*n\\s*a\\s*w\\s*i\\s*a\\s*m|prostuję|wskazuję(\\s+na|,?\\s+iż)).+?)")
            .ToString();

        /// <summary>
        /// Header order is type, number, voivode in the genitive, then date. An optional TITLE
        /// follows; because it ends in "$", it runs to the end of the input.
        /// </summary>
        public static string SupervisoryMetricDetailsPattern => new StringBuilder(SupervisoryLegalActTypePattern)
            .Append("\\s+").Append(LegalActInfoPatterns.annuledLegalActNumberOnly).Append("\\s+")
            .Append(SupervisoryLegislativeBodyGenitivePattern).Append(LegalActInfoPatterns.dataAktu)
            .Append("(\\s+").Append(SupervisoryTitlePattern).Append(")?").ToString();

        public static string SupervisoryMetricDetailsLegislativeBodyBeforeNumberPattern => new StringBuilder(
                SupervisoryLegalActTypePattern)
            .Append("\\s+").Append(SupervisoryLegislativeBodyGenitivePattern)
            .Append(LegalActInfoPatterns.annuledLegalActNumberOnly).Append("\\s+").Append(LegalActInfoPatterns.dataAktu)
            .Append("(\\s+").Append(SupervisoryTitlePattern).Append(")?").ToString();

        /// <summary>
        /// Variant in which the signing date and number come before the act type, with an optional
        /// title after it.
        /// </summary>
        public static string SupervisoryMetricDetailsDateAndNumberBeforeTypePattern => new StringBuilder(
                LegalActInfoPatterns.dataPodpisania)
            .Append("\\s+").Append(LegalActInfoPatterns.annuledLegalActNumberOnly).Append("\\s+")
            .Append(SupervisoryLegalActTypePattern).Append("(\\s+").Append(SupervisoryTitlePattern).Append(")?")
            .ToString();

        /// <summary>
        /// Unlike the variant above, this one also requires the voivode in the nominative before
        /// the number and has no title part.
        /// </summary>
        public static string SupervisoryMetricDetailsDateAndLegislativeBodyAndNumberBeforeTypePattern =>
            new StringBuilder(LegalActInfoPatterns.dataPodpisania).Append("\\s+")
                .Append(SupervisoryLegislativeBodyPattern).Append(LegalActInfoPatterns.annuledLegalActNumberOnly)
                .Append("\\s+").Append(SupervisoryLegalActTypePattern).ToString();

        public static string SupervisoryMetricDetailsLegislativeBodyAndNumberBeforeTypePattern =>
            new StringBuilder(SupervisoryLegislativeBodyPattern).Append(LegalActInfoPatterns.annuledLegalActNumberOnly)
                .Append("\\s+").Append(SupervisoryLegalActTypePattern).ToString();

        /// <summary>
        /// Accepts both spellings listed here, so either one in the genitive fills
        /// LEGISLATIVE_BODY.
        /// </summary>
        public static string SupervisoryLegislativeBodyGenitivePattern => new StringBuilder("(?<")
            .Append("LEGISLATIVE_BODY").Append(">(wojewody|wojweody).+?)")
            .ToString();

        public static string SupervisoryLegislativeBodyPattern => new StringBuilder("(?<")
            .Append("LEGISLATIVE_BODY").Append(">wojewoda.+?)")
            .ToString();

        /// <summary>
        /// TITLE must begin with one of the listed nullity or minor-breach phrases and runs lazily
        /// to "$".
        /// </summary>
        public static string SupervisoryTitlePattern => new StringBuilder("(?<")
            .Append("TITLE")
            .Append(">(stwierdzające\\s+nieważność|(w\\s+)?sprawie\\s+stwierdzenia\\s+nieważności|o\\s+nieistotnym\\s+naruszeniu).+?$)")
            .ToString();

        public static string SupervisoryReasonPattern => new StringBuilder("(?<")
            .Append("REASON")
            .Append(
                ">\\n\\s*(uchwała.+?została\\s+doręczona\\s+organowi\\s+nadzoru\\s+w\\s+dniu|w\\s+dniu.+?rada.+?podjęła\\s+uchwałę).+?$)")
            .ToString();

        /// <summary>
        /// Allows a repeated "kolegium … izby" heading before "na podstawie" and keeps that heading
        /// inside LEGAL_BASIS rather than in the preceding section.
        /// </summary>
        public static string AnnulResolutionLegalBasisPattern => new StringBuilder("(?<")
            .Append("LEGAL_BASIS")
            .Append(">(^|\\n|\\v)?(\\s*kolegium(\\s+regionalnej)?\\s+izby.*?)?").Append(LegalBasisPatterns.naPodstawie)
            .Append(".+?)").ToString();

        /// <summary>
        /// After the type comes either number then board, or board then number, followed by an
        /// optional date and a required TITLE. AnnulResolutionTitlePattern supplies its own leading
        /// whitespace, so no separator is added here.
        /// </summary>
        public static string AnnulResolutionMetricDetailsPattern => new StringBuilder(AnnulResolutionLegalActTypePattern)
            .Append("\\s*(").Append(LegalActInfoPatterns.annuledLegalActNumberOnly).Append("\\s+")
            .Append(AnnulResolutionLegislativeBodyPattern).Append("|").Append(AnnulResolutionLegislativeBodyPattern)
            .Append(LegalActInfoPatterns.annuledLegalActNumberOnly)
            .Append(")(\\s*").Append(LegalActInfoPatterns.dataAktu).Append(")?").Append(AnnulResolutionTitlePattern)
            .Append("$")
            .ToString();

        /// <summary>
        /// Same alternatives as the titled variant, but the date is required and anything up to "$"
        /// is accepted in place of a title.
        /// </summary>
        public static string AnnulResolutionMetricDetailsWithoutTitlePattern =>
            new StringBuilder(AnnulResolutionLegalActTypePattern)
                .Append("\\s*(").Append(LegalActInfoPatterns.annuledLegalActNumberOnly).Append("\\s+")
                .Append(AnnulResolutionLegislativeBodyPattern).Append("|").Append(AnnulResolutionLegislativeBodyPattern)
                .Append(LegalActInfoPatterns.annuledLegalActNumberOnly)
                .Append(")\\s*").Append(LegalActInfoPatterns.dataAktu)
                .Append(".*?$")
                .ToString();

        /// <summary>
        /// For headers in which the board name comes last, after the number and the act date.
        /// </summary>
        public static string AnnulResolutionMetricDetailsWithoutTitleAndLegislativeBodyLastPattern => new StringBuilder(
                AnnulResolutionLegalActTypePattern)
            .Append("\\s*").Append(LegalActInfoPatterns.annuledLegalActNumberOnly).Append("\\s+")
            .Append(LegalActInfoPatterns.dataAktu)
            .Append("\\s+").Append(AnnulResolutionLegislativeBodyPattern).Append(
                "$")
            .ToString();

        /// <summary>
        /// Same as the variant above, except that it uses the signing-date fragment instead of the
        /// act date.
        /// </summary>
        public static string AnnulResolutionMetricDetailsWithoutTitleAndLegislativeBodyLastAndSignDatePattern => new StringBuilder(
                AnnulResolutionLegalActTypePattern)
            .Append("\\s*").Append(LegalActInfoPatterns.annuledLegalActNumberOnly)
            .Append("\\s+")
            .Append(LegalActInfoPatterns.dataPodpisania).Append(
                "\\s+").Append(AnnulResolutionLegislativeBodyPattern)
            .Append(
                "$")
            .ToString();

        /// <summary>
        /// The second alternative uses documentNumberOptionalOnly instead of the annulled-act
        /// number. A literal "znak sprawy:" must appear between the date and the title.
        /// </summary>
        public static string AnnulResolutionMetricDetailsWithCaseNumberPattern => new StringBuilder(
                AnnulResolutionLegalActTypePattern)
            .Append("\\s*(").Append(LegalActInfoPatterns.annuledLegalActNumberOnly).Append("\\s+")
            .Append(AnnulResolutionLegislativeBodyPattern).Append("|").Append(AnnulResolutionLegislativeBodyPattern)
            .Append(LegalActInfoPatterns.documentNumberOptionalOnly)
            .Append(")\\s*").Append(LegalActInfoPatterns.dataAktu).Append(".*?znak\\s+sprawy:.+?")
            .Append(AnnulResolutionTitlePattern)
            .Append(
                "$")
            .ToString();

        /// <summary>
        /// METRIC spans from the start of a line through the resolution keyword to the board name,
        /// so the header is complete once LEGISLATIVE_BODY has matched.
        /// </summary>
        public static string AnnulResolutionMetricPattern => new StringBuilder("(?<").Append("METRIC")
            .Append(">(^|\\n|\\v)\\s*").Append(AnnulResolutionLegalActTypePattern).Append(".+?")
            .Append(AnnulResolutionLegislativeBodyPattern).Append(")").ToString();

        public static string AnnulResolutionCompositionPattern => new StringBuilder("(?<")
            .Append("COURT_COMPOSITION").Append(">(^|\\n|\\v)\\s*")
            .Append(AnnulResolutionLegislativeBodyPattern).Append("w\\s+składzie.+?)").ToString();

        public static string AnnulResolutionLegalActTypePattern => new StringBuilder("(?<")
            .Append("LEGAL_ACT_TYPE")
            .Append(">")
            .Append(LegalActInfoPatterns.uchwala)
            .Append(")").ToString();

        public static string AnnulResolutionLegislativeBodyPattern => new StringBuilder("(?<")
            .Append("LEGISLATIVE_BODY")
            .Append(">kolegium\\s+regionalnej\\s+izby\\s+obrachunkowej.+?)").ToString();

        public static string BeforeConclusionLegalActTitlePattern => "po\\s+przeprowadzeniu\\s+postępowania\\s+nadzorczego\\s+w\\s+przedmiocie\\s+zgodności\\s+z\\s+prawem.+?";

        /// <summary>
        /// An optional lead-in about supervisory proceedings and an optional "§ 1." come before the
        /// decision verb. "stwierdza" on its own only counts when followed by nullity, "że" or ":".
        /// Because of that, "stwierdza nieistotne naruszenie prawa" needs the separate Conclusion2
        /// alternative.
        /// </summary>
        public static string AnnulResolutionConclusionPattern => new StringBuilder("(?<")
            .Append("CONCLUSION").Append(">(").Append(BeforeConclusionLegalActTitlePattern).Append(")?").Append("(§\\s*1\\.\\s*)?(s\\s*t\\s*w\\s*i\\s*e\\s*r\\s*d\\s*z\\s*a(,)?((\\s+(się|częściową|-))?\\s+n\\s*i\\s*e\\s*w\\s*a\\s*ż\\s*n\\s*o\\s*ś\\s*ć|\\s+że|:)")
            .Append("|wskazuje(,)?\\s+że|o\\s*r\\s*z\\s*e\\s*k\\s*a|postanawia|")
            .Append(AnnulResolutionConclusion2Pattern).Append(")").Append(".+?)").ToString();

        public static string AnnulResolutionConclusion2Pattern => "stwierdza\\s+(w\\s+badanej\\s+uchwale\\s+)?nieistotne\\s+naruszenie\\s+prawa";

        /// <summary>
        /// The leading "\\s+" sits outside the TITLE group, so callers append this pattern directly
        /// after a number, board or date without adding their own separator.
        /// </summary>
        public static string AnnulResolutionTitlePattern => new StringBuilder("\\s+(?<")
            .Append("TITLE")
            .Append(">((w\\s+sprawie|dotycząca)(\\s*:)?\\s+(stwierdzenia|orzeczenia(\\s+o)?)\\s+(nieważności|nieistotnego\\s+naruszenia\\s+prawa)|o\\s+stwierdzeniu\\s+(nieważności|nieistotnego\\s+naruszenia\\s+prawa)|stwierdzająca\\s+(nieważność|nieistotne\\s+naruszenie\\s+prawa)|")
            .Append(AnnulResolutionTitle2Pattern)
            .Append(
                ").+?)")
            .ToString();

        public static string AnnulResolutionTitle2Pattern => "(w\\s+sprawie(:)?\\s+(rozpatrzenia\\s+w\\s+postępowaniu\\s+nadzorczym|badania\\s+zgodności\\s+z\\s+prawem)|w\\s+sprawie\\s+uchwały|(w\\s+sprawie|dotycząca)\\s+wskazania\\s+nieprawidłowości|w\\s+sprawie\\s+umorzenia\\s+postępowania)";
    }
}
