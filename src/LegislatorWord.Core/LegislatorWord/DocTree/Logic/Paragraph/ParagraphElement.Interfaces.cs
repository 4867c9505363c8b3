using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using CommonShared;

namespace LegislatorWord.DocTree.Logic.Paragraph
{
    #region IParagraphRange
    /// <summary>
    /// para[graf jest podzielony na ranges
    /// </summary>
    public interface IParagraphRange
    {


        /// <summary>
        /// Read-only list; entries are added through AddParElem.
        /// </summary>
        List<IParagraphElement> ParElems { get; }

        void AddParElem(IParagraphElement elem);



        /// <summary>
        /// May be different than RangeFormat of paragraph
        /// </summary>
        IRangeFormat Format { get; set; }


        /// <summary>
        /// Dodaje ten range (zakres) na końcu paragrafu, nie sprawdza HasValue=true, wartość z tego zakresu nie prowokuje PhantomEndChar
        /// </summary>
        bool AddRangeAtTheEndOfParagraph { get; set; }
    }
    #endregion IParagraphRange
    #region IParagraphElement
    /// <summary>
    /// One piece of displayed paragraph text. Whether it appears can depend on document type and
    /// attribute text.
    /// </summary>
    public interface IParagraphElement
    {
        bool NotCreateNextEnterOfManyParagraphsIfPargraphElementIsEmpty { get; set; }

        bool SetCursorAfterText { get; set; }

        string IsDocumentTypeAttributeSymbol { get; set; }

        string TextIfAttributeNotExists { get; set; }

        /// <summary>
        /// IsDocumentTypeSymbols and IsNotDocumentTypeSymbols filter the element by document type.
        /// </summary>
        List<string> IsDocumentTypeSymbols { get; set; }
        List<string> IsNotDocumentTypeSymbols { get; set; }

        /// <summary>
        /// Has only a setter, so it cannot be read back through the interface.
        /// </summary>
        string IsDocumentTypeSymbol { set; }

        ParagraphElementType.ParElemType Type { get; set; }
        string Text { get; set; }

        /// <summary>
        /// Nazwa atrybutu potrzebna w określeniu typu i numeracji Załąćznika, lub gdzie nie trzeba stałych wartości
        /// </summary>
        string DocumentAttributeSymbol { get; set; }
        /// <summary>
        /// fragment określającego typ, lub gdzie nie trzeba stałych wartości, najczęściej np atrybut "Albo brak" lub inne atrybuty 
        /// są określane z tesktu nastepnego jak w ZTP. jeżeli nie ma tesktu to nie pokazuj elementu paragrafu (na przykład gdy nie 
        /// ma happy-endu)
        /// </summary>
        List<string> ValueNotContainsText { get; set; }

        /// <summary>
        /// Pobierz dane z pola nastepnego/lub z bieżącego  jeżeli atrybut nie zawiera tekstów z GetTextAfterAttribIfAttribNotContainsText (np w ZTP)
        /// </summary>
        List<string> GetTextAfterAttribIfAttribNotContainsText { get; set; }

        /// <summary>
        /// tekst za atributem, potrzebne w załączniku do Uchwały
        /// </summary>
        string TextAfterAttribute { get; set; }

        /// <summary>
        /// taki tekst musi zawierać atrybut aby paragraph element był wyświetlony
        /// </summary>
        List<string> ValueContainsText { get; set; }

        /// <summary>
        /// Back reference to the range that holds this element.
        /// </summary>
        IParagraphRange ParagraphRange { get; set; }
    }
    #endregion IParagraphElement
    #region IParagraph_Alignment
    public interface IParagraph_Alignment
    {
        Paragraph_Alignment.AlignmentType Type { get; set; }

        /// <summary>
        /// WordAlignment is kept out of XML; only Type is saved.
        /// </summary>
        [XmlIgnore]
        Paragraph_Alignment.AlignmentType WordAlignment { get; set; }
    }
    #endregion IParagraph_Alignment

}
