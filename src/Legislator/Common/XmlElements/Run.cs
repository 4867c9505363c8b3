/*
 * Holds the run element's XML name and description, plus six names for text formatting. The
 * private constructor blocks instances.
 */
namespace Legislator.Common.XmlElements
{
    /// <summary>
    /// Klasa reprezentujaca run.
    /// </summary>
    public class Run
    {
        public const string NAME = "fragment";
        public const string DESCRIPTION = "Fragment";

        public const string BOLD = "wytluszczenie";
        public const string ITALIC = "kursywa";
        public const string UNDERLINE = "podkreslenie";
        public const string SUP = "indeks-gorny";
        public const string SUB = "indeks-dolny";
        public const string ALLCAPS = "wszystkie-wersaliki";

        Run() { }
    }
}
