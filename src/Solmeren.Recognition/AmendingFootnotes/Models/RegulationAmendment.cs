/*
 * Adapts LegalActRegulationBaseModel to the IRegulationAmendment contract. AmendmentStatus is the
 * only property this class stores itself; every other interface member is an explicit
 * implementation that forwards both get and set to the same-named base member. The object
 * therefore keeps a single copy of each value, so a write through an IRegulationAmendment
 * reference is seen by code holding the base type, and the reverse. Because the implementations
 * are explicit, these forwarders are reached only when the object is typed as the interface.
 */
using Solmeren.Recognition.AmendingFootnotes.Interfaces.Models;
using Solmeren.Recognition.Shared.Models;
using CommonShared.Enumerations;

namespace Solmeren.Recognition.AmendingFootnotes.Models
{
    /// <summary>
    /// Przepis zmieniający
    /// </summary>
    public class RegulationAmendment : LegalActRegulationBaseModel, IRegulationAmendment
    {
        /// <summary>
        /// Status. Dane enumeratora <see cref="LegalActUnitStatus"/>
        /// </summary>
        public LegalActUnitStatus AmendmentStatus { get; set; }

        /// <summary>
        /// The source-text members pass straight through; nothing here derives RegulationText or
        /// RegulationContentInHtml from each other or from the unit numbers.
        /// </summary>
        string IRegulationAmendment.BELTETOLink { get => base.BELTETOLink; set => base.BELTETOLink = value; }
        string IRegulationAmendment.RegulationText { get => base.RegulationText; set => base.RegulationText = value; }
        string IRegulationAmendment.RegulationContentInHtml { get => base.RegulationContentInHtml; set => base.RegulationContentInHtml = value; }
        /// <summary>
        /// Article members come as a primary triple and a Prim triple of value, number and text;
        /// each forwards on its own, so setting Article_Value does not update Article_NumberValue
        /// or Article_TextValue.
        /// </summary>
        string IRegulationAmendment.Article_Value { get => base.Article_Value; set => base.Article_Value = value; }
        int IRegulationAmendment.Article_NumberValue { get => base.Article_NumberValue; set => base.Article_NumberValue = value; }
        string IRegulationAmendment.Article_TextValue { get => base.Article_TextValue; set => base.Article_TextValue = value; }
        string IRegulationAmendment.Article_ValuePrim { get => base.Article_ValuePrim; set => base.Article_ValuePrim = value; }
        int IRegulationAmendment.Article_NumberValuePrim { get => base.Article_NumberValuePrim; set => base.Article_NumberValuePrim = value; }
        string IRegulationAmendment.Article_TextValuePrim { get => base.Article_TextValuePrim; set => base.Article_TextValuePrim = value; }
        /// <summary>
        /// Paragraph members copy the article layout and forward without conversion or checks.
        /// </summary>
        string IRegulationAmendment.Paragraph_Value { get => base.Paragraph_Value; set => base.Paragraph_Value = value; }
        int IRegulationAmendment.Paragraph_NumberValue { get => base.Paragraph_NumberValue; set => base.Paragraph_NumberValue = value; }
        string IRegulationAmendment.Paragraph_TextValue { get => base.Paragraph_TextValue; set => base.Paragraph_TextValue = value; }
        string IRegulationAmendment.Paragraph_ValuePrim { get => base.Paragraph_ValuePrim; set => base.Paragraph_ValuePrim = value; }
        int IRegulationAmendment.Paragraph_NumberValuePrim { get => base.Paragraph_NumberValuePrim; set => base.Paragraph_NumberValuePrim = value; }
        string IRegulationAmendment.Paragraph_TextValuePrim { get => base.Paragraph_TextValuePrim; set => base.Paragraph_TextValuePrim = value; }
        /// <summary>
        /// SubParagraph members follow the same six-member layout, so keeping the string and int
        /// forms consistent rests with the code that fills them.
        /// </summary>
        string IRegulationAmendment.SubParagraph_Value { get => base.SubParagraph_Value; set => base.SubParagraph_Value = value; }
        int IRegulationAmendment.SubParagraph_NumberValue { get => base.SubParagraph_NumberValue; set => base.SubParagraph_NumberValue = value; }
        string IRegulationAmendment.SubParagraph_TextValue { get => base.SubParagraph_TextValue; set => base.SubParagraph_TextValue = value; }
        string IRegulationAmendment.SubParagraph_ValuePrim { get => base.SubParagraph_ValuePrim; set => base.SubParagraph_ValuePrim = value; }
        int IRegulationAmendment.SubParagraph_NumberValuePrim { get => base.SubParagraph_NumberValuePrim; set => base.SubParagraph_NumberValuePrim = value; }
        string IRegulationAmendment.SubParagraph_TextValuePrim { get => base.SubParagraph_TextValuePrim; set => base.SubParagraph_TextValuePrim = value; }
        /// <summary>
        /// Point is the last of the four levels that carry both a primary and a Prim value.
        /// </summary>
        string IRegulationAmendment.Point_Value { get => base.Point_Value; set => base.Point_Value = value; }
        int IRegulationAmendment.Point_NumberValue { get => base.Point_NumberValue; set => base.Point_NumberValue = value; }
        string IRegulationAmendment.Point_TextValue { get => base.Point_TextValue; set => base.Point_TextValue = value; }
        string IRegulationAmendment.Point_ValuePrim { get => base.Point_ValuePrim; set => base.Point_ValuePrim = value; }
        int IRegulationAmendment.Point_NumberValuePrim { get => base.Point_NumberValuePrim; set => base.Point_NumberValuePrim = value; }
        string IRegulationAmendment.Point_TextValuePrim { get => base.Point_TextValuePrim; set => base.Point_TextValuePrim = value; }
        /// <summary>
        /// Letter has only a string form, with no number, text or Prim member in the interface.
        /// </summary>
        string IRegulationAmendment.Letter_Value { get => base.Letter_Value; set => base.Letter_Value = value; }
        /// <summary>
        /// Dash pairs a string with a number but has no text or Prim part.
        /// </summary>
        string IRegulationAmendment.Dash_Value { get => base.Dash_Value; set => base.Dash_Value = value; }
        int IRegulationAmendment.Dash_NumberValue { get => base.Dash_NumberValue; set => base.Dash_NumberValue = value; }
        string IRegulationAmendment.AdditionalInfo { get => base.AdditionalInfo; set => base.AdditionalInfo = value; }
        /// <summary>
        /// Both range flags are stored on the base, so a unit can be marked as a range start or end
        /// through either type; nothing here stops both being true at once.
        /// </summary>
        bool IRegulationAmendment.IsRangeFromRegulation { get => base.IsRangeFromRegulation; set => base.IsRangeFromRegulation = value; }
        bool IRegulationAmendment.IsRangeToRegulation { get => base.IsRangeToRegulation; set => base.IsRangeToRegulation = value; }
    }
}
