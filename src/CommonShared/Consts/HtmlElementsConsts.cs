/*
 * Shared string table of HTML tag and attribute names, CSS property names and keywords, and other
 * names those standards do not define, grouped by the section comments below. These are public
 * const fields, so their values are copied into every compiled caller. A change takes effect in
 * another assembly only after that assembly is rebuilt.
 */
namespace CommonShared.Consts
{
    /// <summary>
    /// Most values are lowercase, but INL is all capitals, and footnoteNumber, footnoteNr,
    /// endnoteNumber, endnoteNr, absoluteLine, spaceSpan and firstSignature are camelCase. A
    /// case-sensitive comparison must use each one exactly as written.
    /// </summary>
    public static class HtmlElementsConsts
    {
        //tags
        public const string BODY = "body";
        /// <summary>
        /// STYLE holds the same text as STYLE_ATTR below, so either constant matches both the
        /// element name and the attribute name.
        /// </summary>
        public const string STYLE = "style";
        public const string DIV = "div";
        public const string P = "p";
        public const string H1 = "h1";
        public const string H2 = "h2";
        public const string H3 = "h3";
        public const string H4 = "h4";
        public const string H5 = "h5";
        public const string H6 = "h6";
        public const string H7 = "h7";
        public const string TABLE = "table";
        public const string SPAN = "span";
        public const string U = "u";
        public const string LI = "li";
        public const string A = "a";
        public const string IMG = "img";
        /// <summary>
        /// STRONG and B, like EM and I, are different strings, so a check against one tag name does
        /// not match its counterpart.
        /// </summary>
        public const string STRONG = "strong";
        public const string B = "b";
        public const string I = "i";
        public const string SUP = "sup";
        public const string SUB = "sub";
        public const string TD = "td";
        public const string TH = "th";
        public const string TR = "tr";
        public const string OL = "ol";
        public const string UL = "ul";
        public const string BLOCKQUOTE = "blockquote";
        public const string FONT = "font";
        public const string EM = "em";
        public const string HR = "hr";
        public const string BR = "br";
        public const string TBODY = "tbody";
        public const string COLGROUP = "colgroup";
        public const string COL = "col";

        /// <summary>
        /// From here on the list mixes names that the HTML and CSS standards define, such as
        /// section, header, footer, del and ins, with names they do not define, which carry no
        /// standard meaning.
        /// </summary>
        public const string FRONT_PAGE = "front-page";

        //attributes
        public const string START_ATTR = "start";
        /// <summary>
        /// This group mixes standard HTML attributes, such as href, src, colspan and rowspan, with
        /// names that HTML does not define.
        /// </summary>
        public const string TYPE_ATTR = "type";
        public const string ALIGN_ATTR = "align";
        public const string ID_ATTR = "id";
        public const string NAME_ATTR = "name";
        public const string VALUE_ATTR = "value";
        public const string CLASS_ATTR = "class";
        public const string STYLE_ATTR = "style";
        /// <summary>
        /// Under the HTML standard, names starting with data- are custom data attributes. Script
        /// reads them through dataset with the rest camel-cased, so data-page-size becomes
        /// dataset.pageSize.
        /// </summary>
        public const string DATA_ID_ATTR = "data-id";
        public const string DATA_NAME_ATTR = "data-name";
        public const string DATA_SURNAME_ATTR = "data-surname";
        public const string DATA_UNIT_NUMBER_ATTR = "data-unit-number";
        public const string DATA_PAGE_ORIENTATION_ATTR = "data-page-orientation";
        public const string DATA_PAGE_SIZE_ATTR = "data-page-size";
        public const string DATA_PARENT_ATTACHMENT_ID_ATTR = "data-parent-attachment-id";
        public const string DATA_PARENT_ID_ATTR = "data-parent-id";
        public const string HREF_ATTR = "href";
        public const string COLSPAN_ATTR = "colspan";
        public const string ROWSPAN_ATTR = "rowspan";
        public const string DATA_MAIN_MERGE_ID_ATTR = "data-main-merge-id";
        public const string DATA_PREVIOUS_MERGE_ID_ATTR = "data-previous-merge-id";
        public const string DATA_PARAGRAPH_ID_ATTR = "data-paragraph-id";
        public const string SRC_ATTR = "src";
        public const string DATA_FOOTNOTE_ID_ATTR = "data-footnote-id";
        public const string DATA_LEGISLATIVE_BODY_NOMINATIVE_ATTR = "data-legislative-body-nominative";
        /// <summary>
        /// These four, like cell-padding and cell-spacing, lack the data- prefix. Browsers
        /// therefore do not expose them through dataset, and the HTML standard does not reserve
        /// them for custom data.
        /// </summary>
        public const string RODZAJ_UPOWAZNIENIA_ATTR = "rodzaj-upowaznienia";
        public const string Z_UPOWAZNIENIA_ATTR = "z-upowaznienia";
        public const string IMIE_ATTR = "imie";
        public const string NAZWISKO_ATTR = "nazwisko";
        public const string DATA_COL_WIDTH_ATTR = "data-col-width";
        public const string CELL_PADDING_ATTR = "cell-padding";
        public const string CELL_SPACING_ATTR = "cell-spacing";
        /// <summary>
        /// onclick is a standard event-handler attribute, and the browser runs its value as script
        /// when the element is clicked.
        /// </summary>
        public const string ONCLICK_ATTR = "onclick";

        public const string DOCUMENT = "document";
        public const string DOC = "doc";

        public const string SECTION = "section";
        public const string PAGE = "page";
        public const string LINE = "line";
        /// <summary>
        /// Several names share a prefix. footnote is contained in footnotes, footnoteNumber,
        /// footnoteNr and no-editable-footnote, and the same holds for endnote, so a substring or
        /// prefix test on a class list matches more than one of them.
        /// </summary>
        public const string FOOTNOTE_NUMBER = "footnoteNumber";
        public const string FOOTNOTE_NR = "footnoteNr";
        public const string FOOTNOTES = "footnotes";
        public const string FOOTNOTE = "footnote";
        public const string NO_EDITABLE_FOOTNOTE = "no-editable-footnote";
        public const string ENDNOTES = "endnotes";
        public const string ENDNOTE = "endnote";
        public const string ENDNOTE_NUMBER = "endnoteNumber";
        public const string ENDNOTE_NR = "endnoteNr";
        public const string NO_EDITABLE_ENDNOTE = "no-editable-endnote";
        public const string PARAGRAPH = "paragraph";


        public const string A4 = "a4";
        public const string A3 = "a3";

        /// <summary>
        /// Header and footer each come in a plain form, an -other form and a -first form. The plain
        /// name prefixes the other two, so use exact comparisons to tell them apart.
        /// </summary>
        public const string HEADER = "header";
        public const string HEADER_OTHER = "header-other";
        public const string HEADER_FIRST = "header-first";
        public const string FOOTER = "footer";
        public const string FOOTER_OTHER = "footer-other";
        public const string FOOTER_FIRST = "footer-first";
        public const string ONLY_FIRST = "only-first";

        public const string ABSOLUTE_LINE = "absoluteLine";
        public const string SPACE_SPAN = "spaceSpan";
        /// <summary>
        /// The three justify-space names share one prefix, so StartsWith or Contains with
        /// justify-space matches all of them.
        /// </summary>
        public const string JUSTIFY_SPACE = "justify-space";
        public const string JUSTIFY_SPACE_HARD = "justify-space-hard";
        public const string JUSTIFY_SPACE_WIDTH = "justify-space-width";
        public const string CREATION_DATE = "creation-date";
        public const string SIGNATURE_TABLE = "signature-table";
        public const string NAME_AND_SURNAME_SIGNATORY = "name-and-surname-signatory";
        public const string FUNCTION_SIGNATORY = "function-signatory";
        /// <summary>
        /// page-break, page-count and page-number all start with page, the value of PAGE, so only
        /// exact matching separates them.
        /// </summary>
        public const string PAGE_BREAK = "page-break";
        public const string UI_RESIZABLE = "ui-resizable";
        public const string INLINE = "inline";
        public const string FIRST_SIGNATURE = "firstSignature";
        public const string OSOBA = "osoba";
        public const string FUNKCJA = "funkcja";

        public const string EDITING_TABLE = "editing-table";
        public const string EDITING_TABLE_CENTER = "editing-table-center";
        public const string EDITING_TABLE_RIGHT = "editing-table-right";

        public const string BORDER_BOTTOM_EDITING = "border-bottom-editing";
        public const string BORDER_TOP_EDITING = "border-top-editing";
        public const string BORDER_LEFT_EDITING = "border-left-editing";
        public const string BORDER_RIGHT_EDITING = "border-right-editing";

        public const string DELETE_IF_CHANGE = "delete-if-change";
        public const string PAGE_COUNT = "page-count";
        public const string PAGE_NUMBER = "page-number";

        /// <summary>
        /// no-editable is also the prefix of no-editable-footnote and no-editable-endnote, so a
        /// Contains check for it matches those as well.
        /// </summary>
        public const string NO_EDITABLE = "no-editable";
        public const string INLINE_FIELD = "inline-field";
        public const string TABELA_WYSPA = "tabela-wyspa";

        /// <summary>
        /// del and ins are the standard HTML elements for removed and inserted text.
        /// </summary>
        public const string DEL = "del";
        public const string INS = "ins";

        public const string INL = "INL";

        /// <summary>
        /// table-add, table-del, signature-table and the editing-table names all contain the value
        /// of TABLE, so match exactly when the kind matters.
        /// </summary>
        public const string TABLE_ADD = "table-add";
        public const string TABLE_DEL = "table-del";

        public const string AKAPIT = "akapit";

        /// <summary>
        /// The values from here to TABELA are plain ASCII, lowercase and hyphen-separated.
        /// </summary>
        public const string WSZYSTKIE_WERSALIKI = "wszystkie-wersaliki";
        public const string FRAGMENT = "fragment";
        public const string ZALACZNIK_METRYKA = "zalacznik-metryka";
        public const string TYTUL = "tytul";
        public const string PODPISY_HTML = "podpisy-html";
        public const string PODPIS_HTML = "podpis-html";
        public const string PARAGRAF_INLINE = "paragraf-inline";
        public const string TYTUL_INLINE = "tytul-inline";

        //uchwala
        public const string PODPIS = "podpis";
        public const string UPOWAZNIENIE = "upowaznienie";

        public const string DO_LEWEJ = "do-lewej";
        public const string DO_PRAWEJ = "do-prawej";
        public const string DO_GORY = "do-gory";
        public const string DO_DOLU = "do-dolu";
        public const string WYJUSTOWANE = "wyjustowane";
        public const string PIONOWA = "pionowa";
        public const string POZIOMA = "pozioma";
        public const string WYSRODKOWANE = "wysrodkowane";

        /// <summary>
        /// TYT is a prefix of tytul and tytul-inline, and TABELA is a prefix of tabela-wyspa, so
        /// prefix tests on these names are ambiguous.
        /// </summary>
        public const string KSIEGA = "ksiega";
        public const string DZIAL = "dzial";
        public const string ODDZIAL = "oddzial";
        public const string ROZDZIAL = "rozdzial";
        public const string TYT = "tyt";
        public const string CZESC = "czesc";
        public const string ARTYKUL = "artykul";
        public const string TABELA = "tabela";


        public const string INDEKS_GORNY = "indeks-gorny";
        public const string STRUCTURE_TREE = "structure-tree";
        public const string TREE_ITEM_EXPAND = "tree-item-expand";
        public const string TREE_ITEM_LABEL = "tree-item-label";
        /// <summary>
        /// EXPORT_SKIP and EXPORT_ONLY use underscores, unlike the hyphenated names around them, so
        /// write them exactly as given.
        /// </summary>
        public const string EXPORT_SKIP = "export_skip";
        public const string EXPORT_ONLY = "export_only";
        public const string GUIDECONTAINER = "guidecontainer";

        public const string ACTCONT = "actcont";

        //styles
        public const string TEXT_ALIGN = "text-align";
        /// <summary>
        /// These are CSS property names. Pair them with the keywords in the next group, for example
        /// font-weight with bold, bolder or lighter.
        /// </summary>
        public const string FONT_WEIGHT = "font-weight";
        public const string FONT_STYLE = "font-style";
        public const string TEXT_DECORATION = "text-decoration";
        public const string FONT_SIZE = "font-size";
        public const string FONT_FAMILY = "font-family";
        public const string VERTICAL_ALIGN = "vertical-align";
        public const string COLOR = "color";

        //style values
        public const string SUPER = "super";
        /// <summary>
        /// super is a vertical-align keyword. bolder and lighter set font-weight relative to the
        /// parent element's weight.
        /// </summary>
        public const string NONE = "none";
        public const string UNDERLINE = "underline";
        public const string NORMAL = "normal";
        public const string ITALIC = "italic";
        public const string LIGHTER = "lighter";
        public const string BOLDER = "bolder";
        public const string BOLD = "bold";
        /// <summary>
        /// WIDTH, HEIGHT, DISPLAY, LINE_HEIGHT, TEXT_INDENT and the PADDING names are CSS property
        /// names rather than values, even though they sit in this group.
        /// </summary>
        public const string WIDTH = "width";
        public const string HEIGHT = "height";
        public const string DISPLAY = "display";
        public const string MIDDLE = "middle";
        public const string BOTTOM = "bottom";
        public const string TOP = "top";
        public const string LINE_HEIGHT = "line-height";
        /// <summary>
        /// inherit, initial and unset are CSS-wide keywords that every property accepts.
        /// </summary>
        public const string INHERIT = "inherit";
        public const string INITIAL = "initial";
        public const string UNSET = "unset";
        public const string TEXT_INDENT = "text-indent";
        public const string PADDING = "padding";
        public const string PADDING_LEFT = "padding-left";
        public const string PADDING_RIGHT = "padding-right";
        public const string PADDING_TOP = "padding-top";
        public const string PADDING_BOTTOM = "padding-bottom";

        /// <summary>
        /// These are text-align keywords, while top, middle and bottom above serve vertical-align.
        /// </summary>
        public const string JUSTIFY = "justify";
        public const string RIGHT = "right";
        public const string LEFT = "left";
        public const string CENTER = "center";

        /// <summary>
        /// border is the shorthand for all four sides. In CSS a later per-side declaration, such as
        /// border-left, overrides only that side.
        /// </summary>
        public const string BORDER_TOP = "border-top";
        public const string BORDER_TOP_STYLE = "border-top-style";
        public const string BORDER_TOP_WIDTH = "border-top-width";
        public const string BORDER_BOTTOM = "border-bottom";
        public const string BORDER_BOTTOM_STYLE = "border-bottom-style";
        public const string BORDER_BOTTOM_WIDTH = "border-bottom-width";
        public const string BORDER_LEFT = "border-left";
        public const string BORDER_LEFT_STYLE = "border-left-style";
        public const string BORDER_LEFT_WIDTH = "border-left-width";
        public const string BORDER_RIGHT = "border-right";
        public const string BORDER_RIGHT_STYLE = "border-right-style";
        public const string BORDER_RIGHT_WIDTH = "border-right-width";
        public const string BORDER = "border";
        public const string BORDER_STYLE = "border-style";
        public const string BORDER_WIDTH = "border-width";

        public const string MARGIN_TOP = "margin-top";
        public const string MARGIN_BOTTOM = "margin-bottom";
        public const string MARGIN_LEFT = "margin-left";
        public const string MARGIN_RIGHT = "margin-right";
        /// <summary>
        /// Together with ALWAYS, page-break-before: always starts a new printed page before the
        /// element.
        /// </summary>
        public const string PAGE_BREAK_BEFORE = "page-break-before";
        public const string ALWAYS = "always";
    }
}
