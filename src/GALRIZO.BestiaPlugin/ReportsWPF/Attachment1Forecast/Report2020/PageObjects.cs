/*
 * Defines plain data holders for report pages: header cells with position, span and format, page
 * columns and column ranges, and header titles built from typed text pieces. PageHeaderCellTitle
 * is a list of PageHeaderCellTitleElement. Its main constructor fills that list in a fixed order:
 * text, then an upper "X" marker, then a footnote. FootnoteContent keeps the Polish footnote and
 * endnote texts as constants. It also picks one of three endnote variants from the document
 * header.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using System;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020
{
    /// <summary>
    /// Describes the placement of one header cell. RowIndex and ColIndex give its position, and
    /// RowSpan and ColSpan its extent; all are stored as given, with no checks.
    /// </summary>
    public class PageHeaderCell
    {
        public PageHeaderCellTitle Title { get; set; }
        public int RowSpan { get; set; }
        public int RowIndex { get; set; }
        public int ColSpan { get; set; }
        public int ColIndex { get; set; }
        public TableColumnFormatOptions Format { get; set; }
        public string Symbol { get; set; }
        public TableRowSpanType RowSpanType { get; set; }
    }

    /// <summary>
    /// Carries a column's Symbol, Width, Index and Year without any logic; their meaning is set by
    /// the code that fills them.
    /// </summary>
    public class PageColumn
    {
        public string Symbol { get; set; }
        public double Width { get; set; }
        public int Index { get; set; }
        public int Year { get; set; }
    }

    /// <summary>
    /// Start and End refer to two PageColumn objects; nothing here checks that either is set or
    /// that Start comes before End.
    /// </summary>
    public class PageColumnRange
    {
        public PageColumn Start { get; set; }
        public PageColumn End { get; set; }
    }

    /// <summary>
    /// Being a List, the title keeps its pieces in insertion order. IndentLevel and IsBold belong
    /// to the whole title, not to single pieces.
    /// </summary>
    public class PageHeaderCellTitle : List<PageHeaderCellTitleElement>
    {
        public int IndentLevel { get; set; }

        /// <summary>
        /// The text is written in bold.
        /// </summary>
        public bool IsBold { get; set; }

        public PageHeaderCellTitle()
        {

        }

        /// <summary>
        /// Each optional piece is added only when requested, so a title holds zero to three
        /// elements. For example, new PageHeaderCellTitle("Wyszczególnienie", addUpperX: true)
        /// yields a Text element followed by an UpperX element with Value "X".
        /// </summary>
        public PageHeaderCellTitle(string text, bool addUpperX = false, bool addFootnote = false, string footnoteNumber = null, string footnoteText = null, int indentLevel = 0, bool bold = false)
            : this()
        {
            IndentLevel = indentLevel;
            IsBold = bold;
            // A null or empty text adds no Text element, so a title can consist of markers only.
            if (__Extensions.IsNotNullOrEmpty(text))
            {
                Add(new PageHeaderCellTitleElement()
                {
                    Type = PageHeaderCellTitleElementType.Text,
                    Description = string.Empty,
                    Value = text
                });
            }
            if (addUpperX)
            {
                Add(new PageHeaderCellTitleElement()
                {
                    Type = PageHeaderCellTitleElementType.UpperX,
                    Description = string.Empty,
                    Value = "X"
                });
            }
            // The footnote element stores the number in Value and the text in Description. Both
            // default to null, and addFootnote does not check them, so they may be null.
            if (addFootnote)
            {
                Add(new PageHeaderCellTitleElement()
                {
                    Type = PageHeaderCellTitleElementType.Footnote,
                    Description = footnoteText,
                    Value = footnoteNumber
                });
            }
        }
    }

    public class PageHeaderCellTitleElement
    {
        public PageHeaderCellTitleElementType Type { get; set; }
        public string Value { get; set; }
        public string Description { get; set; }

        public PageHeaderCellTitleElement()
        {

        }

        /// <summary>
        /// A shortcut for a plain text piece; Description stays null here, while the title
        /// constructor sets it to string.Empty.
        /// </summary>
        public PageHeaderCellTitleElement(string value) : this()
        {
            Type = PageHeaderCellTitleElementType.Text;
            Value = value;
        }
    }

    /// <summary>
    /// Abstract and holding only constants and a static method, so it serves as a container and
    /// cannot be instantiated itself.
    /// </summary>
    public abstract class FootnoteContent
    {
        public const string FOOTNOTE_1 = "Wzór może być stosowany także w układzie pionowym, w którym poszczególne pozycje są przedstawione w kolumnach, a lata w wierszach.";
        public const string FOOTNOTE_2 = "Zgodnie z art. 227 ustawy z dnia 27 sierpnia 2009 r. o finansach publicznych (Dz. U. z 2019 r. poz. 869, 1622 i 1649), zwanej dalej „ustawą”, wieloletnia prognoza finansowa obejmuje okres roku budżetowego oraz co najmniej trzech kolejnych lat. W sytuacji dłuższego okresu prognozowania finansowego wzór stosuje się dla lat wykraczających poza minimalny (4-letni) okres prognozy, wynikający z art. 227 ustawy.";
        public const string FOOTNOTE_3 = "W pozycji wykazuje się dochody o charakterze celowym, które jednostka otrzymuje od podmiotów zewnętrznych. W szczególności pozycja obejmuje dotacje celowe z budżetu państwa na zadania bieżące oraz dotacje i środki na finansowanie wydatków bieżących na realizację zadań finansowanych z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy. W pozycji nie wykazuje się natomiast dochodów związanych ze szczególnymi zasadami wykonywania budżetu jednostki wynikającymi z odrębnych ustaw, o których mowa w art. 237 ust. 1 ustawy.";
        public const string FOOTNOTE_4 = "W pozycji wykazuje się pozostałe dochody bieżące w szczególności kwoty podatków i opłat lokalnych.";
        public const string FOOTNOTE_5 = "Inne przeznaczenie nadwyżki budżetowej wymaga określenia w objaśnieniach do wieloletniej prognozy finansowej.";
        public const string FOOTNOTE_6 = "W pozycji należy ująć środki pieniężne znajdujące się na rachunku budżetu pochodzące z nadwyżek poprzednich budżetów łącznie z niewykorzystanymi środkami, o których mowa w art. 217 ust. 2 pkt 8 ustawy.";
        public const string FOOTNOTE_7 = "W pozycji należy ująć w szczególności przychody pochodzące z prywatyzacji majątku jednostki samorządu terytorialnego.";
        public const string FOOTNOTE_8 = "Skorygowanie o środki dotyczy określonego w art. 242 ustawy powiększenia w szczególności o przychody określone w art. 217 ust. 2 pkt 5 ustawy.";
        public const string FOOTNOTE_9 = "Pozycje sekcji 11 wykazują wyłącznie jednostki emitujące obligacje przychodowe.";
        public const string FOOTNOTE_10 = "Pozycje sekcji 12 wykazują wyłącznie jednostki objęte procedurą wynikającą z art. 240a lub art. 240b ustawy.";

        public const string ENDNOTE_1 = "Informacje zawarte w tej części wieloletniej prognozy finansowej, w tym o spełnieniu relacji określonej w art. 243 ustawy, zostaną automatycznie wygenerowane przez aplikację wskazaną przez Ministra Finansów, o której mowa w § 4 ust. 1, na podstawie danych historycznych oraz prognozowanych przez jednostkę samorządu terytorialnego. Automatyczne wyliczenia danych na podstawie wartości historycznych i prognozowanych przez jednostkę samorządu terytorialnego dotyczą w szczególności także pozycji 8.3–8.3.1 i pozycji z sekcji 12.";
        public const string ENDNOTE_X = "pozycje oznaczone symbolem „x” sporządza się na okres prognozy kwoty długu, zgodnie z art. 227 ust. 2 ustawy. Okres ten nie podlega wydłużeniu w sytuacji planowania wydatków z tytułu niewymagalnych poręczeń i gwarancji. W przypadku planowania wydatków z tytułu niewymagalnych poręczeń i gwarancji w okresie dłuższym niż okres, na który zaciągnięto oraz planuje się zaciągnąć zobowiązania dłużne, informację o wydatkach z tytułu niewymagalnych poręczeń i gwarancji, wykraczających poza wspomniany okres, należy zamieścić w objaśnieniach do wieloletniej prognozy finansowej.";
        public const string ENDNOTE_2_1 = "Stopnie relacji określonych w art. 242-244 ustawy w przypadku określonym w art. 240a ust. 4 ustawy";
        public const string ENDNOTE_2_2 = "Stopnie niezachowania relacji określonych w art. 242-244 ustawy w przypadku określonym w art. 240a ust. 8 ustawy";
        public const string ENDNOTE_2_3 = "Stopnie niezachowania relacji określonych w art. 242-244 ustawy w przypadku określonym w art. 240b ustawy";

        /// <summary>
        /// Maps Header.PodstawaPrawnaProcNaprawczejWPF to an endnote: 1, 2 and 3 pick ENDNOTE_2_1,
        /// ENDNOTE_2_2 and ENDNOTE_2_3. A null document or header, a value of zero or less, or a
        /// value above 3 all give string.Empty; for example, 4 passes the guard but matches no
        /// case.
        /// </summary>
        public static string GetEndNote2(PlaningDocumentModel document)
        {
            // The checks run left to right, so Header is read only after document is known to be
            // non-null, and the value is compared only after Header is.
            if (__Extensions.IsNotNull(document) && __Extensions.IsNotNull(document.Header) && document.Header.PodstawaPrawnaProcNaprawczejWPF > 0)
            {
                switch (document.Header.PodstawaPrawnaProcNaprawczejWPF)
                {
                    case 1: return ENDNOTE_2_1;
                    case 2: return ENDNOTE_2_2;
                    case 3: return ENDNOTE_2_3;
                }
            }
            return string.Empty;
        }
    }
}
