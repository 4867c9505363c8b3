/*
 * Builds the regex text for repeal clauses from BasePatterns act-type fragments.
 * IsRepealRegulationPattern tries RepealPattern and then IsRepealManyPattern, which tries
 * RepealManyPattern and then RepealManyByLinkPattern. RepealPattern covers one act: 'uchyla się (w
 * całości)' with an accusative type, or 'traci moc' with an optional colon and a type, and both
 * branches name the verb REPEAL_TYPE. The many-act forms need 'uchyla się' or 'tracą moc' before a
 * plural type or colon, or 'traci moc' with types joined by 'i', 'oraz', 'N)' or '-'.
 * NoRepealPattern matches wording that voids a repeal found after it.
 */
using Solmeren.Recognition.Shared.Patterns;
using System.Text;

namespace Solmeren.Recognition.AmendingRegulations.Consts.RegularExpressionPatterns
{
    /// <summary>
    /// Wyrażenia regularne służące do odczytania informacji o uchyleniach
    /// </summary>
    public static class RepealPatterns
    {
        /// <summary>
        /// Rozpoznaje czy aktem jest akt uchylający
        /// </summary>
        public static string IsRepealRegulationPattern => new StringBuilder(RepealPattern)
                                                            .Append("|")
                                                            .Append(IsRepealManyPattern)
                                                            .ToString();

        /// <summary>
        /// Rozpoznaje czy aktem jest akt uchylający
        /// </summary>
        public static string IsRepealManyPattern => new StringBuilder("(")
                                                        .Append(RepealManyPattern)
                                                        .Append("|")
                                                        .Append(RepealManyByLinkPattern)
                                                        .Append(")")
                                                        .ToString();

        /// <summary>
        /// Wykrywa informację o konkretnych uchyleniach
        /// </summary>
        public static string NoRepealPattern => "z\\s+dniem\\s+((wejścia\\s+w\\s+życie\\s+niniejsze(j|go).+?tracą\\s+moc.+?wydane\\s+na\\s+podstawie|zakończenia\\s+(tego\\s+)?cyklu.+?traci\\s+moc)|.+?traci\\s+moc\\s+zarządzenie\\s*\\.)";


        /// <summary>
        /// Ustawia informację o uchyleniu pojedyńczego aktu
        /// </summary>
        public static string RepealPattern => new StringBuilder("(?<")
                                                .Append("IS_REPEAL")
                                                .Append(">((?<")
                                                .Append("REPEAL_TYPE")
                                                .Append(">(uchyla\\s+si[eę]))\\s+(w\\s+ca[lł]o[sś]ci\\s+)?")
                                                .Append(BasePatterns.LegalActTypeAccusativePattern)
                                                .Append(")")
                                                .Append("|((?<")
                                                .Append("REPEAL_TYPE")
                                                .Append(">(traci\\s+moc)[:]?)\\s+")
                                                .Append(BasePatterns.LegalActTypePattern)
                                                .Append("))")
                                                .ToString();

        /// <summary>
        /// Sprawdza czy akt uchyla kilka aktów
        /// </summary>
        public static string RepealManyPattern => new StringBuilder("(?<")
                                                        .Append("IS_REPEAL_MANY")
                                                        .Append(">(?<")
                                                        .Append("REPEAL_TYPE")
                                                        .Append(">(uchyla\\s+si[eę]|trac[aą]\\s+moc))(\\s+")
                                                        .Append(BasePatterns.LegalActTypePluralPattern)
                                                        .Append("|:))")
                                                        .ToString();


        /// <summary>
        /// Sprawdza czy akt uchyla kilka aktów w wypadku zapisania ich w tzw. liście
        /// </summary>
        public static string RepealManyByLinkPattern => new StringBuilder("(?<")
                                                        .Append("IS_REPEAL_MANY")
                                                        .Append(">(?<")
                                                        .Append("REPEAL_TYPE")
                                                        .Append(">traci\\s+moc)((\\s+")
                                                        .Append(BasePatterns.LegalActTypePattern)
                                                        .Append("|:).*?((i|oraz|[0-9]+\\)|-)\\s+")
                                                        .Append(BasePatterns.LegalActTypePattern)
                                                        .Append(")+))")
                                                        .ToString();

        /// <summary>
        /// Marks where an act reference begins. It allows optional whitespace, then the text start
        /// (or a line start under Multiline) or one of ',', 'i', 'oraz', '.', ':', ')', then
        /// whitespace and 'uchwała nr', 'uchwałę nr', 'zarządzenie nr' or a bare 'nr'. The
        /// lookbehind rejects a start right after 'zmieniającą' or after text ending in 'ej'; .NET
        /// allows its two alternatives to differ in length. Example: ', uchwała nr' and 'oraz nr'
        /// qualify.
        /// </summary>
        public static string LegalActInfoPattern => "(?<!zmieniającą|ej)\\s*(^|(,|i|oraz|\\.|:|\\)))\\s*(((uchwał(a|ę)|zarządzenie)\\s+nr)|nr)";

    }
}
