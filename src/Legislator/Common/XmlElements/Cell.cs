/*
 * Holds the table cell element's XML name and display text. It also holds the names for alignment,
 * font size and horizontal or vertical merging, and cannot be instantiated.
 */
namespace Legislator.Common.XmlElements
{
    public class Cell
    {
        public const string NAME = "komorka";

        public const string DESCRIPTION = "Komórka";

        public const string VERTICAL_ALIGN = "wyrownanie-w-pionie";

        public const string ALIGN = "wyrownanie";

        public const string FONT_SIZE = "rozmiar-czcionki";

        public const string COLSPAN = "scal-poziomo";

        public const string ROWSPAN_START = "scal-pionowo-start";

        public const string ROWSPAN = "scalona-pionowo";


        Cell() { }
    }
}
