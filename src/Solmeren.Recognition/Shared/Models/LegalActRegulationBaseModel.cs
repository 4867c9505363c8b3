/*
 * A flat record of one regulation reference: a link, the plain and HTML text, and a group of
 * fields for each unit level. Article, paragraph, subparagraph and point each have a Value with
 * separate number and text parts, plus a matching prim set. Letter has only a string value, and
 * dash has a value and a number. Two flags mark whether the reference is the start or the end of a
 * range.
 */
namespace Solmeren.Recognition.Shared.Models
{
    public abstract class LegalActRegulationBaseModel
    {
        public string BELTETOLink { get; set; }

        public string RegulationText { get; set; }

        public string RegulationContentInHtml { get; set; }

        public string Article_Value { get; set; }

        public int Article_NumberValue { get; set; }

        public string Article_TextValue { get; set; }

        public string Article_ValuePrim { get; set; }

        public int Article_NumberValuePrim { get; set; }

        public string Article_TextValuePrim { get; set; }

        public string Paragraph_Value { get; set; }

        public int Paragraph_NumberValue { get; set; }

        public string Paragraph_TextValue { get; set; }

        public string Paragraph_ValuePrim { get; set; }

        public int Paragraph_NumberValuePrim { get; set; }

        public string Paragraph_TextValuePrim { get; set; }

        public string SubParagraph_Value { get; set; }

        public int SubParagraph_NumberValue { get; set; }

        public string SubParagraph_TextValue { get; set; }

        public string SubParagraph_ValuePrim { get; set; }

        public int SubParagraph_NumberValuePrim { get; set; }

        public string SubParagraph_TextValuePrim { get; set; }

        public string Point_Value { get; set; }

        public int Point_NumberValue { get; set; }

        public string Point_TextValue { get; set; }

        public string Point_ValuePrim { get; set; }

        public int Point_NumberValuePrim { get; set; }

        public string Point_TextValuePrim { get; set; }

        /// <summary>
        /// Unlike the levels above, a letter has no number, text or prim fields.
        /// </summary>
        public string Letter_Value { get; set; }

        public string Dash_Value { get; set; }

        public int Dash_NumberValue { get; set; }

        public string AdditionalInfo { get; set; }

        /// <summary>
        /// Both range flags default to false, so a single reference needs neither set.
        /// </summary>
        public bool IsRangeFromRegulation { get; set; }

        public bool IsRangeToRegulation { get; set; }
    }
}
