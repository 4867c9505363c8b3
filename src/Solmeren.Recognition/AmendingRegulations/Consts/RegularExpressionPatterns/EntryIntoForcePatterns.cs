/*
 * Builds the regex text for entry-into-force clauses from BasePatterns fragments and from one
 * another. EntryIntoForceRegulationPattern nests IsEntryIntoForceRegulationPattern, which chains
 * an act type, the entry phrase and EntryIntoForceTypePattern. That type pattern is an alternation
 * of named groups, one per kind of rule, so the group that succeeds names the kind.
 * RegulationPattern and AttachmentPattern reuse the phrase and the alternation to tie a rule to a
 * provision or an attachment. Every read of a property builds a new string.
 */
using Solmeren.Recognition.Shared.Patterns;
using System.Text;

namespace Solmeren.Recognition.AmendingRegulations.Consts.RegularExpressionPatterns
{
    public static class EntryIntoForcePatterns
    {
        /// <summary>
        /// Matches 'wchodzi' or 'wchodzą', an optional 'w' and 'życie' (the classes also admit
        /// 'zycie' and 'życiu'), or 'obowiązuje'. The trailing whitespace is required, so each
        /// pattern appended after this one starts at the next word.
        /// </summary>
        public static string EntryIntoForcePattern => "(wchodz[ią]\\s+(w\\s+)?[zżź]yci[eu]|obowi[aą]zuje)\\s+";

        /// <summary>
        /// The group order fixes the sentence shape: act type, optional 'podlega publikacji…'
        /// aside, entry phrase, optional 'po publikacji…' aside, a required rule, then an optional
        /// 'podlega…' aside. The asides end in a lazy '.+?', and an aside that leaves no rule after
        /// it is dropped by backtracking. Example: in '… wchodzi w życie po ogłoszeniu' at the end
        /// of the text, the 'po' aside needs at least one more character and fails, so 'po
        /// ogłoszeniu' matches as DAY_OF_ANNOUNCEMENT.
        /// </summary>
        public static string IsEntryIntoForceRegulationPattern => new StringBuilder("(?<")
                                                           .Append("IS_ENTRY_INTO_FORCE")
                                                           .Append(">(")
                                                           .Append(BasePatterns.LegalActTypePattern)
                                                           .Append("\\s+")
                                                           .Append(AdditionalInfoAfterLegalActTypePattern) // tylko takie powinny się brać pod uwagę
                                                           .Append(EntryIntoForcePattern)
                                                           .Append(AdditionalInfoAfterEntryIntoForcePattern)
                                                           .Append(EntryIntoForceTypePattern)
                                                           .Append(AdditionalInfoAfterDatePattern) // takie nie są początkiem zdania wchodzi w życie
                                                           .Append("))")
                                                           .ToString();

        /// <summary>
        /// Adds an optional BINDING_FORCE tail of the form '… z mocą (obowiązującą) od (dnia)
        /// &lt;date&gt; r.' and a second ADDITIONAL_INFO_AFTER_DATE group. .NET accepts the
        /// repeated group name, and the group's Value is its last capture. The greedy '.+' in
        /// BINDING_FORCE binds to the last 'z mocą' phrase when there are several.
        /// </summary>
        public static string EntryIntoForceRegulationPattern => new StringBuilder("(?<")
                                                           .Append("ENTRY_INTO_FORCE")
                                                           .Append(">")
                                                           .Append(IsEntryIntoForceRegulationPattern)
                                                           .Append("(")
                                                           .Append(BindingForcePattern)
                                                           .Append(")?")
                                                           .Append(AdditionalInfoAfterDatePattern) // takie nie są początkiem zdania wchodzi w życie
                                                           .Append(")")
                                                           .ToString();


        /// <summary>
        /// W przypadku załącznika sprawdza czy wchodzi w życie czy obowiązuje
        /// </summary>
        public static string BindingForcePattern => new StringBuilder("(?<")
                                                           .Append("BINDING_FORCE")
                                                           .Append(">(.+z\\s+moc[aą]\\s+(obowi[aą]zuj[aą]c[aą]\\s+)?od\\s+(dnia\\s+)?")
                                                           .Append(BasePatterns.DatePattern)
                                                           .Append("\\s*r(\\.|oku)))")
                                                           .ToString();

        /// <summary>
        ///   Podstawowa grupa w wyrażeniu regularnym
        /// </summary>
        public static string AdditionalInfoAfterLegalActTypePattern => new StringBuilder("(?<")
                                                           .Append("ADDITIONAL_INFO_AFTER_TYPE")
                                                           .Append(">(podlega\\s+(publikacji|og[łl]oszeniu|opublikowaniu).+?))?")
                                                           .ToString();

        /// <summary>
        ///   Podstawowa grupa w wyrażeniu regularnym
        /// </summary>
        public static string AdditionalInfoAfterDatePattern => new StringBuilder("(?<")
                                                           .Append("ADDITIONAL_INFO_AFTER_DATE")
                                                           .Append(">((\\s+?i)?\\s+podlega\\s+(publikacji|og[łl]oszeniu|opublikowaniu).+?))?")
                                                           .ToString();

        /// <summary>
        ///   Podstawowa grupa w wyrażeniu regularnym
        /// </summary>
        public static string AdditionalInfoAfterEntryIntoForcePattern => new StringBuilder("(?<")
                                                           .Append("ADDITIONAL_INFO_AFTER_ENTRY_INTO_FORCE")
                                                           .Append(">(po\\s+(publikacji|og[łl]oszeniu|opublikowaniu).+?))?")
                                                           .ToString();

        /// <summary>
        /// Alternatives are tried left to right, and the first one that lets the whole pattern
        /// match wins, so the order decides the kind when phrases overlap. Example: for a clause
        /// ending in 'z dniem ogłoszenia zmiany', AFTER_DATE finds no 'dni' or 'miesięcy' followed
        /// by whitespace and 'od'. DEPENDS_OF_OTHER_DOCUMENT_ANNOUNCEMENT then matches before
        /// DAY_OF_ANNOUNCEMENT, listed later, can take 'z dniem ogłoszenia'. The three
        /// 'pierwszego/ostatniego dnia miesiąca' groups differ in what follows 'po'.
        /// </summary>
        public static string EntryIntoForceTypePattern => new StringBuilder("(?<")
                                                           .Append("ENTRY_INTO_FORCE_TYPE")
                                                           .Append(">(")
                                                           .Append(EntryIntoForceTypeAfter14DaysPattern)
                                                           .Append("|")
                                                           .Append(EntryIntoForceDependsOfOtherDocumentAnnouncementDatePattern)
                                                           .Append("|")
                                                           .Append(EntryIntoForceDayOfAdoptingPattern)
                                                           .Append("|")
                                                           .Append(EntryIntoForceTypeExactDatePattern)
                                                           .Append("|")
                                                           .Append(EntryIntoForceDayOfAnnouncementPattern)
                                                           .Append("|")
                                                           .Append(EntryIntoForceDayAfterAnnouncementPattern)
                                                           .Append("|")
                                                           .Append(EntryIntoForceDayNextMonthAfterMonthActDatePattern)
                                                           .Append("|")
                                                           .Append(EntryIntoForceDayNextMonthAfterAnnouncementPattern)
                                                           .Append("|")
                                                           .Append(EntryIntoForceDayNextMonthAfterMonthAnnouncementPattern)
                                                           .Append("))")
                                                           .ToString();

        /// <summary>
        /// Wchodzi w życie z dniem ogłoszenia zmiany
        /// </summary>
        public static string EntryIntoForceDependsOfOtherDocumentAnnouncementDatePattern => new StringBuilder("(?<")
                                                           .Append("DEPENDS_OF_OTHER_DOCUMENT_ANNOUNCEMENT")
                                                           .Append(">z\\s+dniem\\s+ogłoszenia\\s+zmiany)")
                                                           .ToString();

        /// <summary>
        /// Two opening shapes share one tail. The first is 'po upływie' or 'po …
        /// dniach/miesiącach/tygodniach'. The second is an optional 'w terminie' or 'z upływem',
        /// then lazy text, then 'dni' or 'miesięcy'. The tail is 'od', an optional 'dnia' or
        /// 'daty', an optional 'jej' or 'jego', and then the event. Trace: 'po upływie 14 dni od
        /// dnia ogłoszenia' gives 'po upływie', the lazy gap ' 14 dni ', then 'od', 'dnia ' and
        /// 'ogłoszenia'.
        /// </summary>
        public static string EntryIntoForceTypeAfter14DaysPattern => new StringBuilder("(?<")
                                                           .Append("AFTER_DATE")
                                                           .Append(">((po\\s+(upływie|.*?(dniach|miesi[aą]c(ach|u)|tygodni(ach|u))).*?|(w\\s+terminie|z\\s+upływem)?.+?(dni|miesięcy)\\s+)od\\s+((dnia|daty)\\s*)?((jej|jego)\\s*)?(og[lł]oszeni[au]|wej[śs]cia\\sw\\s[zż]ycie|opublikowania|podpisania|podania\\s+((go|jej)\\s+)?do\\s+wiadomo[śs]ci)))")
                                                           .ToString();

        /// <summary>
        /// The first branch is 'z dniem', 'od' or 'od dnia' directly before a BasePatterns date and
        /// 'r.' or 'roku'. The second branch is 'po upływie …', then 't.j.', 'tj' or 'to jest',
        /// then 'od dnia', a date and 'r.' or 'roku'. It is reached only when AFTER_DATE, which is
        /// tried earlier, finds no listed event after any 'od'.
        /// </summary>
        public static string EntryIntoForceTypeExactDatePattern => new StringBuilder("(?<")
                                                           .Append("EXACT_DATE")
                                                           .Append(">(z\\s+dniem|od(\\s+dnia)?)\\s+")
                                                           .Append(BasePatterns.DatePattern)
                                                           .Append("\\s*r(\\.|oku)|po\\s+upływie.+?(t\\.?j\\.?|to\\s+jest)\\s*od\\s+dnia\\s+")
                                                           .Append(BasePatterns.DatePattern)
                                                           .Append("\\s*r(\\.|oku))")
                                                           .ToString();

        /// <summary>
        /// Matches 'z dniem', an optional 'jej' or 'jego', and then 'podpisania', 'podjęcia',
        /// 'przyjęcia' or 'wydania'.
        /// </summary>
        public static string EntryIntoForceDayOfAdoptingPattern => new StringBuilder("(?<")
                                                           .Append("DAY_OF_ADOPTING")
                                                           .Append(">z\\s+dniem\\s+(je(j|go)\\s+)?(podpisania|podj[ęe]cia|przyj[eę]cia|wydania))")
                                                           .ToString();

        /// <summary>
        /// The 'z dniem' form accepts 'ogloszenia' without ł, but the 'po (jej/jego)' form requires
        /// 'ogłoszeniu' or 'opublikowaniu' spelled with diacritics.
        /// </summary>
        public static string EntryIntoForceDayOfAnnouncementPattern => new StringBuilder("(?<")
                                                           .Append("DAY_OF_ANNOUNCEMENT")
                                                           .Append(">(z\\s+dniem\\s+(og[lł]oszenia|opublikowania)|po\\s+(je(j|go)\\s+)?(ogłoszeniu|opublikowaniu)))")
                                                           .ToString();

        /// <summary>
        /// Does not overlap DAY_OF_ANNOUNCEMENT, because that group needs 'ogłoszenia' right after
        /// 'z dniem', while this one needs 'następującym/następnym po dniu' first.
        /// </summary>
        public static string EntryIntoForceDayAfterAnnouncementPattern => new StringBuilder("(?<")
                                                           .Append("DAY_AFTER_ANNOUNCEMENT")
                                                           .Append(">(w\\s+dniu|z\\s+dniem)\\s+(nast[eę]puj[aą]cym|nast[eę]pnym)\\s+po\\s+dniu\\s+(og[lł]oszenia|opublikowania))")
                                                           .ToString();

        /// <summary>
        ///   "wchodzi w życie z dniem pierwszego dnia miesiąca następującego po dniu ogłoszenia"
        /// </summary>
        public static string EntryIntoForceDayNextMonthAfterAnnouncementPattern => new StringBuilder("(?<")
                                                           .Append("DAY_NEXT_MONTH_AFTER_ANNOUNCEMENT")
                                                           .Append(">(z\\s+dniem\\s+)?(pierwszego|ostatniego)\\s+dnia\\s+((drugiego|trzeciego|szóstego)\\s)?miesiąca\\s+nast[eę]puj[aą]cego\\s+po\\s+(dniu|miesiącu)\\s+(og[lł]oszenia|opublikowania))")
                                                           .ToString();

        /// <summary>
        ///   "wchodzi w życie z dniem pierwszego dnia miesiąca następującego po upływie dnia (miesiąca) od ogłoszenia"
        /// </summary>
        public static string EntryIntoForceDayNextMonthAfterMonthAnnouncementPattern => new StringBuilder("(?<")
                                                           .Append("DAY_NEXT_MONTH_AFTER_MONTH_ANNOUNCEMENT")
                                                           .Append(">(z\\s+dniem\\s+)?(pierwszego|ostatniego)\\s+dnia\\s+((drugiego|trzeciego|szóstego)\\s)?miesiąca\\s+nast[eę]puj[aą]cego\\s+po\\s+upływie\\s+(dnia|miesiąca)\\s+od(\\s+dnia)?\\s+(og[lł]oszenia|opublikowania))")
                                                           .ToString();

        /// <summary>
        ///   "wchodzi w życie z dniem pierwszego dnia miesiąca następującego po po upływie .+? od uchwalenia/podpisania"
        /// </summary>
        public static string EntryIntoForceDayNextMonthAfterMonthActDatePattern => new StringBuilder("(?<")
                                                           .Append("DAY_NEXT_MONTH_AFTER_MONTH_ACT_DATE")
                                                           .Append(">(z\\s+dniem\\s+)?(pierwszego|ostatniego)\\s+dnia\\s+((drugiego|trzeciego|szóstego)\\s)?miesiąca\\s+nast[eę]puj[aą]cego\\s+po\\s+upływie\\s+(.+?)(dni|miesięcy)\\s+od(\\s+dnia)?(\\s+je(j|go))?\\s+(uchwalenia|podpisania|podjęcia))")
                                                           .ToString();

        /// <summary>
        /// Matches 'z wyjątkiem' or 'za wyjątkiem', then either whitespace with an optional
        /// 'przepisu' or 'przepisów', or a colon with whitespace. An optional ', ' follows, and a
        /// greedy '.+' takes the rest (to the end of the line unless Singleline is set).
        /// </summary>
        public static string ExeptRegulationsPattern => "z[a]?\\s+wyj[aą]tkiem(\\s+((przepis(u|[óo]w)\\s+)?)|:\\s+)(,\\s+)?.+";
        
        /// <summary>
        /// REGULATION_VALUE starts at a match of RegulationPatterns.art_par or par_ZWartoscia. Its
        /// greedy '.+' backs off only as far as needed, so the value runs up to the last entry
        /// phrase that is followed by a rule.
        /// </summary>
        public static string RegulationPattern => new StringBuilder("(?<")
                                                           .Append("REGULATION")
                                                           .Append(">(?<")
                                                           .Append("REGULATION_VALUE")
                                                           .Append(">(")
                                                           .Append(RegulationPatterns.art_par)
                                                           .Append("|")
                                                           .Append(RegulationPatterns.par_ZWartoscia)
                                                           .Append(").+)")
                                                           .Append(EntryIntoForcePattern)
                                                           .Append(EntryIntoForceTypePattern)
                                                           .Append(")")  
                                                           .ToString();

        /// <summary>
        /// Uses the same group names as RegulationPattern, but the value starts at 'załącznik' or
        /// 'załącznika', also spelled without diacritics. It again ends at the last entry phrase
        /// followed by a rule.
        /// </summary>
        public static string AttachmentPattern => new StringBuilder("(?<")
                                                           .Append("REGULATION")
                                                           .Append(">(?<")
                                                           .Append("REGULATION_VALUE")
                                                           .Append(">za[łl][aą]cznik[a]?.+)")
                                                           .Append(EntryIntoForcePattern)
                                                           .Append(EntryIntoForceTypePattern)
                                                           .Append(")")
                                                           .ToString();
    }
}
