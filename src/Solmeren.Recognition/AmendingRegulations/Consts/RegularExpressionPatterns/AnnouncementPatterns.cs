/*
 * Builds regex text that spots an act announcing a consolidated text in its attachment, chaining
 * an introductory phrase with the act-info fragment from BasePatterns inside the IS_ANNOUNCEMENT
 * group.
 */
using Solmeren.Recognition.Shared.Patterns;
using System.Text;

namespace Solmeren.Recognition.AmendingRegulations.Consts.RegularExpressionPatterns
{
    /// <summary>
    /// Wyrażenia regularne służące do otrzymania szukanych informacji o ogłoszeniu w załączniku
    /// </summary>
    public static class AnnouncementPatterns
    {
        /// <summary>
        /// Sprawdza czy akt posiada ogłoszenie w załączniku
        /// </summary>
        public static string IsAnnouncementRegulationPattern => new StringBuilder("(?<")
                                                           .Append("IS_ANNOUNCEMENT")
                                                           .Append(">")
                                                           .Append(BeforLegalActTitleTextPattern)
                                                           .Append("\\s+")
                                                           .Append(BasePatterns.LegalActInfoTypePattern)
                                                           .Append(")")
                                                           .ToString();

        /// <summary>
        /// Lazy gaps sit between the required phrases 'na podstawie', 'ogłasza się w załączniku'
        /// and 'jednolity tekst' or 'tekst jednolity'. The character classes also accept spellings
        /// without diacritics, such as 'oglasza sie'.
        /// </summary>
        public static string BeforLegalActTitleTextPattern => "na\\s+podstawie.+?og[lł]asza\\s+si[eę]\\s+w\\s+za[lł][aą]czniku.+?(jednolity\\s+tekst|tekst\\s+jednolity)";

        /// <summary>
        /// Matches an optional comma, whitespace and 'z uwzględnieniem zmian'.
        /// IsAnnouncementRegulationPattern does not include it.
        /// </summary>
        public static string AfterLegalActTitleTextPattern => ",?\\s+z\\s+uwzgl[eę]dnieniem\\s+zmian";
    }
}
