using CommonShared.Enumerations;

namespace Solmeren.Recognition.AmendingFootnotes.Interfaces.Models
{
    /// <summary>
    /// Przepis zmieniający
    /// </summary>
    public interface IRegulationAmendment
    {
        /// <summary>
        /// Status. Dane enumeratora <see cref="LegalActUnitStatus"/>
        /// </summary>
        LegalActUnitStatus AmendmentStatus { get; set; }

        /// <summary>
        /// Link to the provision in an external legal information system.
        /// </summary>
        string BELTETOLink { get; set; }

        string RegulationText { get; set; }

        string RegulationContentInHtml { get; set; }

        /// <summary>
        /// Numer artykułu
        /// </summary>
        string Article_Value { get; set; }

        /// <summary>
        /// Numer artykułu w formie liczby
        /// </summary>
        int Article_NumberValue { get; set; }

        /// <summary>
        /// Część artykułu tekstowa
        /// </summary>
        string Article_TextValue { get; set; }

        /// <summary>
        /// Numer artykułu
        /// </summary>
        string Article_ValuePrim { get; set; }

        /// <summary>
        /// Numer artykułu w formie liczby
        /// </summary>
        int Article_NumberValuePrim { get; set; }

        /// <summary>
        /// Część artykułu tekstowa
        /// </summary>
        string Article_TextValuePrim { get; set; }

        /// <summary>
        /// Numer paragrafu
        /// </summary>
        string Paragraph_Value { get; set; }

        /// <summary>
        /// Numer paragrafu w formie liczby
        /// </summary>
        int Paragraph_NumberValue { get; set; }

        /// <summary>
        /// Część paragrafu tekstowa
        /// </summary>
        string Paragraph_TextValue { get; set; }

        /// <summary>
        /// Numer paragrafu
        /// </summary>
        string Paragraph_ValuePrim { get; set; }

        /// <summary>
        /// Numer paragrafu w formie liczby
        /// </summary>
        int Paragraph_NumberValuePrim { get; set; }

        /// <summary>
        /// Część paragrafu tekstowa
        /// </summary>
        string Paragraph_TextValuePrim { get; set; }

        /// <summary>
        /// Numer podparagrafu
        /// </summary>
        string SubParagraph_Value { get; set; }

        /// <summary>
        /// Numer podparagrafu w formie liczby
        /// </summary>
        int SubParagraph_NumberValue { get; set; }

        /// <summary>
        /// Część podparagrafu tekstowa
        /// </summary>
        string SubParagraph_TextValue { get; set; }

        /// <summary>
        /// Numer podparagrafu
        /// </summary>
        string SubParagraph_ValuePrim { get; set; }

        /// <summary>
        /// Numer podparagrafu w formie liczby
        /// </summary>
        int SubParagraph_NumberValuePrim { get; set; }

        /// <summary>
        /// Część podparagrafu tekstowa
        /// </summary>
        string SubParagraph_TextValuePrim { get; set; }

        /// <summary>
        /// Numer punktu
        /// </summary>
        string Point_Value { get; set; }

        /// <summary>
        /// Numer punktu w formie liczby
        /// </summary>
        int Point_NumberValue { get; set; }

        /// <summary>
        /// Część punktu tekstowa
        /// </summary>
        string Point_TextValue { get; set; }

        /// <summary>
        /// Numer punktu
        /// </summary>
        string Point_ValuePrim { get; set; }

        /// <summary>
        /// Numeric form of Point_ValuePrim.
        /// </summary>
        int Point_NumberValuePrim { get; set; }

        /// <summary>
        /// Część punktu tekstowa
        /// </summary>
        string Point_TextValuePrim { get; set; }

        /// <summary>
        /// Litera
        /// </summary>
        string Letter_Value { get; set; }

        string Dash_Value { get; set; }

        int Dash_NumberValue { get; set; }

        /// <summary>
        /// Free text qualifying the provision, such as the ADDITIONAL_TEXT or ADDITIONAL_INFO group
        /// captured by the patterns.
        /// </summary>
        string AdditionalInfo { get; set; }

        /// <summary>
        /// Czy to jest zakres z przepisu
        /// </summary>
        bool IsRangeFromRegulation { get; set; }

        /// <summary>
        /// Marks the last provision of a range.
        /// </summary>
        bool IsRangeToRegulation { get; set; }
    }
}
