using System.Text;
using Solmeren.Recognition.Shared.Patterns;

namespace Solmeren.Recognition.DocumentFragment.Patterns
{
    /// <summary>
    /// Patterns for the legal acts that a judgment or an annulling act refers to.
    /// </summary>
    public static class LegalActTitleFromFragmentPatterns
    {
        /// <summary>
        /// The type of the complained act, in the nominative, genitive or accusative ("uchwała",
        /// "uchwały", "uchwałę"), optionally after "zaskarżonej/-ego/-ą/-y/-e"; LEGAL_ACT_TYPE holds
        /// the type word.
        /// </summary>
        public static string ComplainedLegalActType => new StringBuilder(@"(zaskarżon(ej|ego|y|ą|e)\s+)?(?<")
            .Append(PatternGroups.LEGAL_ACT_TYPE)
            .Append(@">uchwał(a|y|ę)|zarządzeni(e|a)|rozporządzeni(e|a)|statut(u)?|regulamin(u)?|decyzj(a|i|ę)|postanowieni(e|a)|wyrok(u)?|rozstrzygnięci(e|a)\s+nadzorcze(go)?)(?!\p{L})")
            .ToString();

        /// <summary>
        /// The start of a complained act named by its type, used to cut a fragment into the titles
        /// of several acts.
        /// </summary>
        public static string ComplainedLegalActStart => new StringBuilder(@"(?<!\p{L})")
            .Append(ComplainedLegalActType)
            .ToString();
    }
}
