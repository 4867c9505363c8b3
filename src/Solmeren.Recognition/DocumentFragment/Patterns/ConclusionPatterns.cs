using System.Text;
using Solmeren.Recognition.Shared.Patterns;

namespace Solmeren.Recognition.DocumentFragment.Patterns
{
    /// <summary>
    /// Patterns for the conclusions of a judgment and of an act that annuls another act. Each match
    /// starts at the ruling verb, and the group that takes part tells the kind of conclusion.
    /// </summary>
    public static class ConclusionPatterns
    {
        /// <summary>
        /// A court's ruling: "prostuje", "uchyla", "oddala skargę", "stwierdza, że ... z naruszeniem
        /// prawa", "stwierdza niezgodność z prawem", "stwierdza nieważność" or "unieważnia".
        /// </summary>
        public static string JudgmentConclusionPattern => new StringBuilder(@"(?<").Append(PatternGroups.CONCLUSION).Append(@">(?<")
            .Append(PatternGroups.CONCLUSION_CORRECTION).Append(@">prostuje|sprostować)|(?<")
            .Append(PatternGroups.CONCLUSION_REPEAL).Append(@">uchyla)|(?<")
            .Append(PatternGroups.CONCLUSION_DISMISS).Append(@">oddala\s+skarg(ę|i))|(?<")
            .Append(PatternGroups.CONCLUSION_WITH_VIOLATION).Append(@">stwierdza,?\s+(że|iż)[^;]*?z\s+naruszeniem\s+prawa)|(?<")
            .Append(PatternGroups.CONCLUSION_ILLEGAL).Append(@">stwierdza\s+niezgodność\s+z\s+prawem)|(?<")
            .Append(PatternGroups.CONCLUSION_ANNUL).Append(@">stwierdza\s+nieważność|unieważnia))").ToString();

        /// <summary>
        /// The ruling of a supervisory body or a regional audit chamber, in the first person or the
        /// impersonal form: "prostuję", "uchylam", "wskazuję, że ... z naruszeniem prawa",
        /// "stwierdzam/orzekam nieważność" or the chamber's "stwierdza nieważność".
        /// </summary>
        public static string AnnulLegalActConclusionPattern => new StringBuilder(@"(?<").Append(PatternGroups.CONCLUSION).Append(@">(?<")
            .Append(PatternGroups.CONCLUSION_CORRECTION).Append(@">prostuję|prostuje\s+się)|(?<")
            .Append(PatternGroups.CONCLUSION_REPEAL).Append(@">uchylam|uchyla\s+się)|(?<")
            .Append(PatternGroups.CONCLUSION_WITH_VIOLATION).Append(@">(wskazuj(ę|e\s+się)|stwierdza(m)?),?\s+(że|iż)[^;]*?z\s+(istotnym\s+|nieistotnym\s+)?naruszeniem\s+prawa|wskazuj(ę|e\s+się)\s+na\s+nieistotne\s+naruszenie\s+prawa)|(?<")
            .Append(PatternGroups.CONCLUSION_ANNUL).Append(@">(s\s*t\s*w\s*i\s*e\s*r\s*d\s*z\s*a\s*m|orzekam|stwierdza(\s+się)?)(\s+w\s+(całości|części))?\s+(o\s+)?n\s*i\s*e\s*w\s*a\s*ż\s*n\s*o\s*ś\s*(ć|ci)))").ToString();
    }
}
