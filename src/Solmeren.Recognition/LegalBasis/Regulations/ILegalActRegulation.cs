/*
 * Declares a flat, settable record of one regulation: its text, an HTML content field, a link, and
 * values for each unit level from article down to dash. Article, paragraph, subparagraph and point
 * each carry a Value with number and text forms, plus the same trio for ValuePrim, mirroring the
 * Value_Number and Value_Text split in ILegalBasisActUnit.
 */
namespace Solmeren.Recognition.LegalBasis.Regulations
{
    public interface ILegalActRegulation
    {
        string BELTETOLink { get; set; }
        string RegulationText { get; set; }

        /// <summary>
        /// LEGISLATIVNE A INE INFORMACIE
        /// </summary>
        string RegulationContentInHtml { get; set; }
        #region Article
        string Article_Value { get; set; }
        int Article_NumberValue { get; set; }
        string Article_TextValue { get; set; }
        string Article_ValuePrim { get; set; }
        int Article_NumberValuePrim { get; set; }
        string Article_TextValuePrim { get; set; }

        #endregion

        #region Paragraph

        string Paragraph_Value { get; set; }
        int Paragraph_NumberValue { get; set; }
        string Paragraph_TextValue { get; set; }

        string Paragraph_ValuePrim { get; set; }
        int Paragraph_NumberValuePrim { get; set; }
        string Paragraph_TextValuePrim { get; set; }

        #endregion

        #region SubParagraph

        string SubParagraph_Value { get; set; }
        int SubParagraph_NumberValue { get; set; }
        string SubParagraph_TextValue { get; set; }
        string SubParagraph_ValuePrim { get; set; }
        int SubParagraph_NumberValuePrim { get; set; }
        string SubParagraph_TextValuePrim { get; set; }

        #endregion

        #region Point

        string Point_Value { get; set; }
        int Point_NumberValue { get; set; }
        string Point_TextValue { get; set; }

        string Point_ValuePrim { get; set; }
        int Point_NumberValuePrim { get; set; }
        string Point_TextValuePrim { get; set; }

        #endregion

        #region Letter
        /// <summary>
        /// Letter keeps only a string value, with no number, text or prim forms.
        /// </summary>
        string Letter_Value { get; set; }
        #endregion

        #region Dash
        /// <summary>
        /// Dash adds a number form but has no text or prim members.
        /// </summary>
        string Dash_Value { get; set; }
        int Dash_NumberValue { get; set; }


        #endregion

        string AdditionalInfo { get; set; }

        /// <summary>
        /// The range-from and range-to flags are independent, and nothing here stops both, or
        /// neither, from being set.
        /// </summary>
        bool IsRangeFromRegulation { get; set; }

        bool IsRangeToRegulation { get; set; }

    }
}
