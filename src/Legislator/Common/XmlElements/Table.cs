/*
 * Holds the table element names, its description and the names and values for text direction,
 * height, padding, width and borders. Its constructor is public.
 */
namespace Legislator.Common.XmlElements
{
    /// <summary>
    /// Klasa reprezentuje tabelę.
    /// </summary>
    public class Table
    {
        /// <summary>
        /// A second table element name kept alongside NAME.
        /// </summary>
        public const string OLD_NAME = "tabela";

        public const string NAME = "tabela-word";
        public const string DESCRIPTION = "Tabela";

        /// <summary>
        /// Takes one of the two direction values that follow.
        /// </summary>
        public const string TEXT_DIRECTION = "kierunek-tekstu";
        public const string TEXT_DIRECTION_UP_DOWN = "gora-dol";
        public const string TEXT_DIRECTION_DOWN_UP = "dol-gora";

        /// <summary>
        /// HEIGHT and WIDTH use the same strings as Link.LINK_HEIGHT and Link.LINK_WIDTH.
        /// </summary>
        public const string HEIGHT = "wysokosc";
        public const string HEIGHT_TYPE = "wysokosc-typ";

        public const string PADDING = "odleglosc-akapitu";
        public const string BORDER_WIDTH = "szerokosc-krawedzi";
        public const string BORDER = "obramowanie";
        public const string WIDTH = "szerokosc";

        public const string BORDER_TOP = "obramowanie-gorne";
        public const string BORDER_BOTTOM = "obramowanie-dolne";
        public const string BORDER_LEFT = "obramowanie-lewe";
        public const string BORDER_RIGHT = "obramowanie-prawe";




        public Table() { }


    }
}
