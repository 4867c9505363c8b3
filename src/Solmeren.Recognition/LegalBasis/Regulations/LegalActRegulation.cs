/*
 * Stores the position of one regulation inside a legal act as separate article, paragraph,
 * sub-paragraph, point, letter and dash values, and exposes them through ILegalActRegulation. The
 * interface members are implemented explicitly, and each one forwards its get and set to the base
 * model member of the same name. The second constructor takes one recognized unit and uses the
 * unit's Type to choose which single group of fields to fill. It then sets RegulationText from the
 * unit's own bracketed string form. Utils.GetUnitFullMark builds a regulation this way only to
 * read that text back.
 */
using System;

using CommonShared.Enumerations;

using Solmeren.Recognition.LegalBasis.LegalBasis;
using Solmeren.Recognition.Shared.Models;

namespace Solmeren.Recognition.LegalBasis.Regulations
{
    /// <summary>
    /// Klasa, która jest używana w aplikacjach referencyjnych
    /// </summary>
    public class LegalActRegulation : LegalActRegulationBaseModel, ILegalActRegulation
    {
        /// <summary>
        /// Explicit implementation means these properties are reachable only through an
        /// ILegalActRegulation reference. Every accessor from here to IsRangeToRegulation is a
        /// plain pass-through to the base member, with no checks or conversion.
        /// </summary>
        string ILegalActRegulation.BELTETOLink
        {
            get { return base.BELTETOLink; }
            set { base.BELTETOLink = value; }
        }

        string ILegalActRegulation.RegulationText
        {
            get { return base.RegulationText; }
            set { base.RegulationText = value; }
        }

        string ILegalActRegulation.RegulationContentInHtml
        {
            get { return base.RegulationContentInHtml; }
            set { base.RegulationContentInHtml = value; }
        }

        string ILegalActRegulation.Article_Value
        {
            get { return base.Article_Value; }
            set { base.Article_Value = value; }
        }

        int ILegalActRegulation.Article_NumberValue
        {
            get { return base.Article_NumberValue; }
            set { base.Article_NumberValue = value; }
        }

        string ILegalActRegulation.Article_TextValue
        {
            get { return base.Article_TextValue; }
            set { base.Article_TextValue = value; }
        }

        /// <summary>
        /// Each unit level has two triples, Value/NumberValue/TextValue and a Prim variant. The
        /// constructor fills the Prim variant from the unit's ValuePrim, ValuePrim_Number and
        /// ValuePrim_Text.
        /// </summary>
        string ILegalActRegulation.Article_ValuePrim
        {
            get { return base.Article_ValuePrim; }
            set { base.Article_ValuePrim = value; }
        }

        int ILegalActRegulation.Article_NumberValuePrim
        {
            get { return base.Article_NumberValuePrim; }
            set { base.Article_NumberValuePrim = value; }
        }

        string ILegalActRegulation.Article_TextValuePrim
        {
            get { return base.Article_TextValuePrim; }
            set { base.Article_TextValuePrim = value; }
        }

        string ILegalActRegulation.Paragraph_Value
        {
            get { return base.Paragraph_Value; }
            set { base.Paragraph_Value = value; }
        }

        int ILegalActRegulation.Paragraph_NumberValue
        {
            get { return base.Paragraph_NumberValue; }
            set { base.Paragraph_NumberValue = value; }
        }

        string ILegalActRegulation.Paragraph_TextValue
        {
            get { return base.Paragraph_TextValue; }
            set { base.Paragraph_TextValue = value; }
        }

        string ILegalActRegulation.Paragraph_ValuePrim
        {
            get { return base.Paragraph_ValuePrim; }
            set { base.Paragraph_ValuePrim = value; }
        }

        int ILegalActRegulation.Paragraph_NumberValuePrim
        {
            get { return base.Paragraph_NumberValuePrim; }
            set { base.Paragraph_NumberValuePrim = value; }
        }

        string ILegalActRegulation.Paragraph_TextValuePrim
        {
            get { return base.Paragraph_TextValuePrim; }
            set { base.Paragraph_TextValuePrim = value; }
        }

        string ILegalActRegulation.SubParagraph_Value
        {
            get { return base.SubParagraph_Value; }
            set { base.SubParagraph_Value = value; }
        }

        int ILegalActRegulation.SubParagraph_NumberValue
        {
            get { return base.SubParagraph_NumberValue; }
            set { base.SubParagraph_NumberValue = value; }
        }

        string ILegalActRegulation.SubParagraph_TextValue
        {
            get { return base.SubParagraph_TextValue; }
            set { base.SubParagraph_TextValue = value; }
        }

        string ILegalActRegulation.SubParagraph_ValuePrim
        {
            get { return base.SubParagraph_ValuePrim; }
            set { base.SubParagraph_ValuePrim = value; }
        }

        int ILegalActRegulation.SubParagraph_NumberValuePrim
        {
            get { return base.SubParagraph_NumberValuePrim; }
            set { base.SubParagraph_NumberValuePrim = value; }
        }

        string ILegalActRegulation.SubParagraph_TextValuePrim
        {
            get { return base.SubParagraph_TextValuePrim; }
            set { base.SubParagraph_TextValuePrim = value; }
        }

        string ILegalActRegulation.Point_Value
        {
            get { return base.Point_Value; }
            set { base.Point_Value = value; }
        }

        int ILegalActRegulation.Point_NumberValue
        {
            get { return base.Point_NumberValue; }
            set { base.Point_NumberValue = value; }
        }

        string ILegalActRegulation.Point_TextValue
        {
            get { return base.Point_TextValue; }
            set { base.Point_TextValue = value; }
        }

        string ILegalActRegulation.Point_ValuePrim
        {
            get { return base.Point_ValuePrim; }
            set { base.Point_ValuePrim = value; }
        }

        int ILegalActRegulation.Point_NumberValuePrim
        {
            get { return base.Point_NumberValuePrim; }
            set { base.Point_NumberValuePrim = value; }
        }

        string ILegalActRegulation.Point_TextValuePrim
        {
            get { return base.Point_TextValuePrim; }
            set { base.Point_TextValuePrim = value; }
        }

        /// <summary>
        /// Letter has only a string value, with no number, text or Prim variant, so the constructor
        /// copies only unit.Value for letters.
        /// </summary>
        string ILegalActRegulation.Letter_Value
        {
            get { return base.Letter_Value; }
            set { base.Letter_Value = value; }
        }

        /// <summary>
        /// Dash has a string and a number but no text or Prim parts.
        /// </summary>
        string ILegalActRegulation.Dash_Value
        {
            get { return base.Dash_Value; }
            set { base.Dash_Value = value; }
        }

        int ILegalActRegulation.Dash_NumberValue
        {
            get { return base.Dash_NumberValue; }
            set { base.Dash_NumberValue = value; }
        }

        /// <summary>
        /// The unit constructor sets neither AdditionalInfo nor the two range flags, so they keep
        /// whatever the base constructor leaves there.
        /// </summary>
        string ILegalActRegulation.AdditionalInfo
        {
            get { return base.AdditionalInfo; }
            set { base.AdditionalInfo = value; }
        }

        bool ILegalActRegulation.IsRangeFromRegulation
        {
            get { return base.IsRangeFromRegulation; }
            set { base.IsRangeFromRegulation = value; }
        }

        bool ILegalActRegulation.IsRangeToRegulation
        {
            get { return base.IsRangeToRegulation; }
            set { base.IsRangeToRegulation = value; }
        }

        /// <summary>
        /// Leaves every field as the base model initializes it.
        /// </summary>
        public LegalActRegulation() : base() { }

        /// <summary>
        /// The unit must not be null, because its Type is read at once. A Type that matches no case
        /// fills no level field, but RegulationText is still set below.
        /// </summary>
        public LegalActRegulation(ILegalBasisActUnit unit) : base()
        {
            switch (unit.Type)
            {
                case LegalActUnitType.Article:
                    base.Article_Value = unit.Value;
                    base.Article_NumberValue = unit.Value_Number;
                    // Text parts go through GetValue, so null or blank becomes "" and anything
                    // else is trimmed. The main Value and the numbers are copied unchanged.
                    base.Article_TextValue = GetValue(unit.Value_Text);

                    // For articles ValuePrim is copied as is, while the paragraph, sub-paragraph
                    // and point cases pass it through GetValue. So an article keeps null or
                    // surrounding spaces here, and the other levels get "" or a trimmed string.
                    base.Article_ValuePrim = unit.ValuePrim;
                    base.Article_NumberValuePrim = unit.ValuePrim_Number;
                    base.Article_TextValuePrim = GetValue(unit.ValuePrim_Text);
                    break;
                case LegalActUnitType.Paragraph:
                    base.Paragraph_Value = unit.Value;
                    base.Paragraph_NumberValue = unit.Value_Number;
                    base.Paragraph_TextValue = GetValue(unit.Value_Text);

                    base.Paragraph_ValuePrim = GetValue(unit.ValuePrim);
                    base.Paragraph_NumberValuePrim = unit.ValuePrim_Number;
                    base.Paragraph_TextValuePrim = GetValue(unit.ValuePrim_Text);
                    break;
                case LegalActUnitType.SubParagraph:
                    base.SubParagraph_Value = unit.Value;
                    base.SubParagraph_NumberValue = unit.Value_Number;
                    base.SubParagraph_TextValue = GetValue(unit.Value_Text);

                    base.SubParagraph_ValuePrim = GetValue(unit.ValuePrim);
                    base.SubParagraph_NumberValuePrim = unit.ValuePrim_Number;
                    base.SubParagraph_TextValuePrim = GetValue(unit.ValuePrim_Text);
                    break;
                case LegalActUnitType.Point:
                    base.Point_Value = unit.Value;
                    base.Point_NumberValue = unit.Value_Number;
                    base.Point_TextValue = GetValue(unit.Value_Text);

                    base.Point_ValuePrim = GetValue(unit.ValuePrim);
                    base.Point_NumberValuePrim = unit.ValuePrim_Number;
                    base.Point_TextValuePrim = GetValue(unit.ValuePrim_Text);
                    break;
                // Only the letter string is stored. Any number or Prim data on a letter unit is
                // dropped.
                case LegalActUnitType.Letter:
                    base.Letter_Value = unit.Value;
                    break;
                case LegalActUnitType.Dash:
                    base.Dash_Value = unit.Value;
                    base.Dash_NumberValue = unit.Value_Number;
                    break;
            }
            // The unit's string is built with "[" and "]" as the two arguments of
            // GetSimpleUnitString.
            base.RegulationText = unit.GetSimpleUnitString("[", "]"); // ustawiane "ręcznie" - bez basename, bo dla artykułu ma to nie być sumą z rodzica jak dla innych jednostek
        }

        /// <summary>
        /// IsNullOrWhiteSpace already covers the null and empty cases. For example, "  12a " gives
        /// "12a", while null, "" and "   " all give "".
        /// </summary>
        private string GetValue(string p)
        {
            if (string.IsNullOrEmpty(p) || string.IsNullOrWhiteSpace(p)) { return ""; }
            return p.Trim();
        }

        private bool IsEmptyValue(string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }
    }
}
