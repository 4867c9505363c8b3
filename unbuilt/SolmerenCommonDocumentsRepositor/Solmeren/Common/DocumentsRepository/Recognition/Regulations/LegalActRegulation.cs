/*
 * Flattens one legal-basis unit into a row of fields, one group per level. Article, paragraph,
 * subparagraph and point each store a value, a number and a text, plus prim variants of the three.
 * Letter stores only a value, and dash a value and a number. The unit constructor fills just the
 * group that matches unit.Type, then sets RegulationText, which Utils.GetUnitFullMark reads.
 * Neither constructor touches the link, HTML content, extra-info or range-flag fields.
 */
using Solmeren.Common.DocumentsRepository.Recognition.LegalBasis;
using CommonShared.Enumerations;

namespace Solmeren.Common.DocumentsRepository.Recognition.Regulations
{
    public class LegalActRegulation : ILegalActRegulation
    {
        #region Interfejs ILegalActRegulation

        public string BELTETOLink { get; set; }
        public string RegulationText { get; set; }
        public string RegulationContentInHtml { get; set; }

        public string Article_Value { get; set; }
        /// <summary>
        /// Integer fields stay 0 for any level the unit does not fill.
        /// </summary>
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

        public string Letter_Value { get; set; }

        public string Dash_Value { get; set; }
        public int Dash_NumberValue { get; set; }

        public string AdditionalInfo { get; set; }
        public bool IsRangeFromRegulation { get; set; }
        public bool IsRangeToRegulation { get; set; }

        #endregion

        public LegalActRegulation() { }



        /// <summary>
        /// A unit type outside the six cases leaves every level field unset, but RegulationText is
        /// still filled.
        /// </summary>
        public LegalActRegulation(ILegalBasisActUnit unit)
        {
            switch (unit.Type)
            {
                case LegalActUnitType.Article:
                    Article_Value = unit.Value;
                    Article_NumberValue = unit.Value_Number;
                    // Text parts go through GetValue, so null or blank becomes "" and " a "
                    // becomes "a".
                    Article_TextValue = GetValue(unit.Value_Text);
                    // Only the article level copies ValuePrim raw. The other levels pass it
                    // through GetValue, so a null or padded prim can remain only here.
                    Article_ValuePrim = unit.ValuePrim;
                    Article_NumberValuePrim = unit.ValuePrim_Number;
                    Article_TextValuePrim = GetValue(unit.ValuePrim_Text);
                    break;
                case LegalActUnitType.Paragraph:
                    Paragraph_Value = unit.Value;
                    Paragraph_NumberValue = unit.Value_Number;
                    Paragraph_TextValue = GetValue(unit.Value_Text);
                    Paragraph_ValuePrim = GetValue(unit.ValuePrim);
                    Paragraph_NumberValuePrim = unit.ValuePrim_Number;
                    Paragraph_TextValuePrim = GetValue(unit.ValuePrim_Text);
                    break;
                case LegalActUnitType.SubParagraph:
                    SubParagraph_Value = unit.Value;
                    SubParagraph_NumberValue = unit.Value_Number;
                    SubParagraph_TextValue = GetValue(unit.Value_Text);
                    SubParagraph_ValuePrim = GetValue(unit.ValuePrim);
                    SubParagraph_NumberValuePrim = unit.ValuePrim_Number;
                    SubParagraph_TextValuePrim = GetValue(unit.ValuePrim_Text);
                    break;
                case LegalActUnitType.Point:
                    Point_Value = unit.Value;
                    Point_NumberValue = unit.Value_Number;
                    Point_TextValue = GetValue(unit.Value_Text);
                    Point_ValuePrim = GetValue(unit.ValuePrim);
                    Point_NumberValuePrim = unit.ValuePrim_Number;
                    Point_TextValuePrim = GetValue(unit.ValuePrim_Text);
                    break;
                case LegalActUnitType.Letter:
                    // Letters keep only the raw value. No number or text split is stored.
                    Letter_Value = unit.Value;
                    break;
                case LegalActUnitType.Dash:
                    Dash_Value = unit.Value;
                    // Dashes store a value and a number but no text or prim parts.
                    Dash_NumberValue = unit.Value_Number;
                    break;
            }
            // GetSimpleUnitString is called with "[" and "]" for every unit, whichever level case
            // ran before it.
            RegulationText = unit.GetSimpleUnitString("[", "]");
        }

        /// <summary>
        /// Null, empty or blank input gives an empty string. Anything else has its surrounding
        /// whitespace trimmed.
        /// </summary>
        private string GetValue(string p)
        {
            if (string.IsNullOrEmpty(p) || string.IsNullOrWhiteSpace(p))
            {
                return "";
            }

            return p.Trim();
        }

        private bool IsEmptyValue(string value)
        {
            return (string.IsNullOrWhiteSpace(value));
        }
    }
}
