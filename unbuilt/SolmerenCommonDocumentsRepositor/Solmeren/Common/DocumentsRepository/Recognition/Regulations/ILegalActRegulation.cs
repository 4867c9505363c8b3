/*
 * Describes one located regulation of a legal act as article, paragraph, subparagraph, point,
 * letter and dash, plus the regulation text, an HTML form and a BELTETOLink. Article, paragraph,
 * subparagraph and point each have a string value, a number part and a text part, and a parallel
 * Prim triple; letter has only a string value, and dash a string and a number.
 * IRegulationAmendment and ILegalBasisActUnit.BELTETORegulation both refer to this type.
 */
using CommonShared.Enumerations;

namespace Solmeren.Common.DocumentsRepository.Recognition.Regulations
{
    public interface ILegalActRegulation
    {
        // xml with content of legal regulation
        string BELTETOLink { get; set; }

        string RegulationText { get; set; }

        // html content of legal regulation
        string RegulationContentInHtml { get; set; }

        #region Article
        /// <summary>
        /// The interface keeps no link between Article_Value and its number and text parts, so any
        /// consistency between them is up to implementations.
        /// </summary>
        string Article_Value { get; set; }

        int Article_NumberValue { get; set; }

        string Article_TextValue { get; set; }

        // Articol in engleza
        string Article_ValuePrim { get; set; }

        int Article_NumberValuePrim { get; set; }

        string Article_TextValuePrim { get; set; }
        #endregion

        #region Paragraph
        string Paragraph_Value { get; set; }

        int Paragraph_NumberValue { get; set; }

        string Paragraph_TextValue { get; set; }

        // Paragraf in engleza
        string Paragraph_ValuePrim { get; set; }

        int Paragraph_NumberValuePrim { get; set; }

        string Paragraph_TextValuePrim { get; set; }
        #endregion

        #region SubParagraph
        string SubParagraph_Value { get; set; }

        int SubParagraph_NumberValue { get; set; }

        string SubParagraph_TextValue { get; set; }

        // SubParagraf in engleza
        string SubParagraph_ValuePrim { get; set; }

        int SubParagraph_NumberValuePrim { get; set; }

        string SubParagraph_TextValuePrim { get; set; }
        #endregion

        #region Point
        string Point_Value { get; set; }

        int Point_NumberValue { get; set; }

        string Point_TextValue { get; set; }

        // Punct in engleza
        string Point_ValuePrim { get; set; }

        int Point_NumberValuePrim { get; set; }

        string Point_TextValuePrim { get; set; }
        #endregion

        #region Litera
        /// <summary>
        /// Letter has only a string value, with no number or Prim parts, unlike the levels above.
        /// </summary>
        string Letter_Value { get; set; }
        #endregion

        #region Linia
        string Dash_Value { get; set; }

        int Dash_NumberValue { get; set; }
        #endregion

        string AdditionalInfo { get; set; }
        /// <summary>
        /// Two separate flags, so a regulation can carry either, both or neither.
        /// </summary>
        bool IsRangeFromRegulation { get; set; }

        bool IsRangeToRegulation { get; set; }
    }
}
