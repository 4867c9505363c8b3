using System.ComponentModel;

namespace Solmeren.Common.Enumerations
{
    /// <summary>
    /// Values are explicit and not in declaration order, so keep each number when reordering or
    /// adding members.
    /// </summary>
    public enum ExportSaveFormat
    {
        ///<summary>
        ///Dokument XML programu Word.
        ///</summary>
        [Description("Dokument XML programu Word")]
        [Category("xml")]
        WORDML    = 31,
        ///<summary>
        ///Dokument programu Word.
        ///</summary>
        [Description("Dokument programu Word")]
        [Category("docx")]
        DOCX = 20,
        ///<summary>
        ///Plik tekstowy OpenDocument
        ///</summary>
        [Description("Plik tekstowy OpenDocument")]
        [Category("odt")]
        ODT = 60,
        ///<summary>
        /// 	Format przenośny dokumentu(PDF).
        ///</summary>
        [Description("Portable Document Format")]
        [Category("pdf")]
        PDF       =40,
        ///<summary>
        ///Tekst sformatowany RTF.
        ///</summary>
        [Description("Tekst sformatowany RTF")]
        [Category("rtf")]
        RTF    =30,
        ///<summary>
        ///Dokument XPS.
        ///</summary>
        [Description("Dokument XPS")]
        [Category("xps")]
        XPS = 41,
        ///<summary>
        ///Dokument programu Word 97-2003.
        ///</summary>
        [Description("Dokument programu Word 97-2003")]
        [Category("doc")]
        DOC = 10,
        ///<summary>
        ///Szablon programu Word 97-2003.
        ///</summary>
        [Description("Szablon programu Word 97-2003")]
        [Category("dot")]
        DOT = 11,
        ///<summary>
        ///Dokument programu Word 97-2003 z włączonymi makra.
        ///</summary>
        [Description("Dokument programu Word 97-2003 z makrami")]
        [Category("docm")]
        DOCM = 21,
        ///<summary>
        ///Publikacja elektroniczna.
        ///</summary>
        [Description("Publikacja elektroniczna")]
        [Category("epub")]
        EPUB = 52,
        ///<summary>
        ///Format XAML programu Office Word.
        ///</summary>
        [Description("Document XAML")]
        [Category("xaml")]
        XAML = 42,
        ///<summary>
        ///Format strony WWW.
        ///</summary>
        [Description("Strona sieci Web")]
        [Category("html")]
        HTML = 50,
        /// <summary>
        /// Image formats occupy the 100 range.
        /// </summary>
        [Description("Obraz TIFF")]
        [Category("tiff")]
        TIFF = 100,
        [Description("Obraz PNG")]
        [Category("png")]
        PNG = 101,
        [Description("Obraz BMP")]
        [Category("bmp")]
        BMP = 102,
        [Description("Obraz Emf")]
        [Category("emf")]
        EMF = 103,
        [Description("Obraz Jpeg")]
        [Category("jpg")]
        JPEG = 104,
        ///<summary>
        /// Tekst ze znacznikami końca linii.
        ///</summary>
        [Description("Plik tekstowy")]
        [Category("txt")]
        TXT = 70,

        ///<summary>
        /// 	Format przenośny dokumentu(PDF)  FULL.
        ///</summary>
        [Description("Portable Document Format")]
        [Category("pdf")]
        FULL_PDF = 200,

        /// <summary>
        /// PowerPoint output has its own 300 value.
        /// </summary>
        [Description("Prezentacja Programu PowerPoint")]
        [Category("pptx")]
        POWER_POINT = 300,

        /// <summary>
        /// PDF, FULL_PDF and PDF2BIP share the pdf category and description, so a lookup by
        /// extension or label cannot tell them apart; use the enum value.
        /// </summary>
        [Description("Portable Document Format")]
        [Category("pdf")]
        PDF2BIP = 201,

        // The names the backstage's export page (047) uses, each the same number as the member it means, with that
        // member's texts; EDAP and EPAP are the editor's own archive formats, which give a folder.
        [Description("Dokument programu Word")]
        [Category("docx")]
        Docx = DOCX,
        [Description("Dokument programu Word 97-2003")]
        [Category("doc")]
        Doc = DOC,
        [Description("Dokument XML programu Word")]
        [Category("xml")]
        WordML = WORDML,
        [Description("Tekst sformatowany RTF")]
        [Category("rtf")]
        Rtf = RTF,
        [Description("Plik tekstowy OpenDocument")]
        [Category("odt")]
        Odt = ODT,
        [Description("Strona sieci Web")]
        [Category("html")]
        Html = HTML,
        [Description("Publikacja elektroniczna")]
        [Category("epub")]
        Epub = EPUB,
        [Description("Document XAML")]
        [Category("xaml")]
        Xaml = XAML,
        [Description("Prezentacja Programu PowerPoint")]
        [Category("pptx")]
        PowerPoint = POWER_POINT,
        [Description("Obraz TIFF")]
        [Category("tiff")]
        Tiff = TIFF,
        [Description("Obraz PNG")]
        [Category("png")]
        Png = PNG,
        [Description("Obraz Jpeg")]
        [Category("jpg")]
        Jpg = JPEG,
        [Description("Obraz BMP")]
        [Category("bmp")]
        Bmp = BMP,
        [Description("Archiwum ZIP w formacie EDAP")]
        [Category("edap")]
        Edap = 400,
        [Description("Archiwum ZIP w formacie EPAP")]
        [Category("epap")]
        Epap = 401
    }
}
