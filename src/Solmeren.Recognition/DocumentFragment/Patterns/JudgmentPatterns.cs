using System.Text;
using Solmeren.Recognition.Shared.Patterns;

namespace Solmeren.Recognition.DocumentFragment.Patterns
{
    /// <summary>
    /// Patterns for the subject matter of a court judgment, e.g. "po rozpoznaniu na posiedzeniu
    /// niejawnym w dniu 12 marca 2024 r. sprawy ze skargi Wojewody Mazowieckiego na uchwałę Rady
    /// Gminy ...". The variants differ in where the place of the hearing stands.
    /// </summary>
    public static class JudgmentPatterns
    {
        private static string Start => @"po\s+(rozpatrzeniu|rozpozn(a|z)niu)\s+";

        private static string DatePart => new StringBuilder(@"w\s+dniu\s+(?<").Append(PatternGroups.DATE)
            .Append(@">[0-9]{1,2}(\s+\p{L}+\s+|\s*[\.\-]\s*[0-9IVX]{1,4}\s*[\.\-]\s*)[0-9]{4})(\s*r(oku|\.)?)?\s*,?\s+").ToString();

        private static string PlacePart => new StringBuilder(@"(?<").Append(PatternGroups.PLACE)
            .Append(@">na\s+(rozprawie|posiedzeniu).*?)\s*,?\s+").ToString();

        /// <summary>
        /// "sprawy ze skargi [kasacyjnej] X [od wyroku ...] na [§ 2] uchwałę ...": COMPLAINANT is X,
        /// COMPLAINED_REGULATION the units before the act and COMPLAINED_LEGAL_ACTS the act itself.
        /// </summary>
        private static string SubjectPart => new StringBuilder(@"(w\s+)?(sprawy\s+)?(z(e)?\s+)?skarg(i|ą)\s+(?<")
            .Append(PatternGroups.IS_CASSATION_APPEAL).Append(@">kasacyjn(ej|ych)\s+)?(?<")
            .Append(PatternGroups.COMPLAINANT).Append(@">.+?)\s+(od\s+wyroku.+?\s+ze\s+skargi\s+.+?\s+)?na\s+((?<")
            .Append(PatternGroups.COMPLAINED_REGULATION).Append(@">(§|art\.|ust\.|pkt|załącznik|część).+?)\s+)?(?<")
            .Append(PatternGroups.COMPLAINED_LEGAL_ACTS).Append(@">").Append(LegalActTitleFromFragmentPatterns.ComplainedLegalActType)
            .Append(@".*?)\s*$").ToString();

        public static string JudgmentSubjectMatterDetailsPattern =>
            new StringBuilder(Start).Append(PlacePart).Append(DatePart).Append(SubjectPart).ToString();

        public static string JudgmentSubjectMatterDetailsWithoutPlacePattern =>
            new StringBuilder(Start).Append(DatePart).Append(SubjectPart).ToString();

        public static string JudgmentSubjectMatterDetailsPlaceAfterDatePattern =>
            new StringBuilder(Start).Append(DatePart).Append(PlacePart).Append(SubjectPart).ToString();

        public static string JudgmentSubjectMatterDetailsWithoutPlace2Pattern =>
            new StringBuilder(Start).Append(SubjectPart).ToString();

        /// <summary>
        /// The court composition: the court before "w składzie" and the list of people after it.
        /// </summary>
        public static string CourtCompositionPattern => new StringBuilder(@"^\s*(?<")
            .Append(PatternGroups.LEGISLATIVE_BODY).Append(@">.+?)\s+w\s+składzie(\s+następującym)?\s*:?\s*(?<")
            .Append(PatternGroups.COURT_COMPOSITION).Append(@">.*?)\s*$").ToString();

        /// <summary>
        /// A position in the court composition, always followed by a colon, e.g. "Przewodniczący:".
        /// </summary>
        public static string CourtPositionPattern =>
            @"(?<POSITION>przewodnicząc(y|a)(\s+składu)?|sędziowie|sędzia(\s+sprawozdawca)?|ławni(cy|k|czka)|protokolant(ka)?|prokurator|asesor(zy)?)\s*:";
    }
}
