/*
 * Defines the models that address units of a legal act. A shared base holds identifier, status, id
 * and start date, and a full variant adds the unit XML and change links. A chain of simple,
 * addressed and dated variants names a unit by article, paragraph, sub-paragraph, point, letter
 * and tiret marks. GetFullUnitMark joins these marks into one readable reference in that fixed
 * order.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using CommonShared.Enumerations;

namespace CommonShared.Models.BELTETO
{
    /// <summary>
    /// Base of every unit model here: identity, status with details, editorial title, next unit
    /// number and start of validity.
    /// </summary>
    public class LegalActUnitBaseBeltetoModel
    {
        public string Identifier { get; set; }
        public LegalActUnitStatus Status { get; set; }
        public string StatusDetails { get; set; }
        public string EditorialTitle { get; set; }
        public string NextUnitNumber { get; set; }
        public int Id { get; set; }
        public DateTime ValidFrom { get; set; }
    }

    /// <summary>
    /// Full unit record. It holds the XML both as an XElement and as a string, together with the
    /// act, primary act and change ids.
    /// </summary>
    public class LegalActUnitFullBeltetoModel : LegalActUnitBaseBeltetoModel
    {
        public LegalActUnitType Type { get; set; }
        public string Number { get; set; }
        public XElement XML { get; set; }
        public string XMLAsString { get; set; }
        public int LegalActChangeId { get; set; }
        public List<int> LegalActChangeAdditionalInfoIds { get; set; }
        public int LegalActId { get; set; }
        public int PrimaryLegalActId { get; set; }
        public DateTime? ValidTo { get; set; }
        public bool IsConsolidationTextWording { get; set; }
        public string FullMark { get; set; }
        public int? ReplacementFor { get; set; }
        public string ChangingActPublicationAddress { get; set; }

        /// <summary>
        /// Only this constructor sets Status to Empty. The type-and-number constructors leave
        /// Status at the enum's default value.
        /// </summary>
        public LegalActUnitFullBeltetoModel()
        {
            Status = LegalActUnitStatus.Empty;
        }

        public LegalActUnitFullBeltetoModel(LegalActUnitStatus status)
        {
            Status = status;
        }

        public LegalActUnitFullBeltetoModel(LegalActUnitType type, string nr)
        {
            Type = type;
            Number = nr;
        }

        public LegalActUnitFullBeltetoModel(LegalActUnitType type, string nr, string identifier) : this(type, nr)
        {
            Identifier = identifier;
        }
    }

    public class LegalActUnitSimpleBeltetoModel : LegalActUnitBaseBeltetoModel
    {
        public string ArticleUnit { get; set; }
        public string ParagraphUnit { get; set; }
    }

    /// <summary>
    /// Adds the lower unit levels and two flags, and these marks feed GetFullUnitMark.
    /// </summary>
    public class LegalActUnitBeltetoModel : LegalActUnitSimpleBeltetoModel
    {
        public string SubParagraphUnit { get; set; }
        public string PointUnit { get; set; }
        public string LetterUnit { get; set; }
        public string TiretUnit { get; set; }
        public string DoubleTiretUnit { get; set; }
        public bool IsCommonPart { get; set; }
        public bool FromRange { get; set; }

        public LegalActUnitBeltetoModel() { }

        /// <summary>
        /// Copies the marks, identifier, status, status details and both flags. Id, EditorialTitle,
        /// NextUnitNumber and ValidFrom stay at their defaults, and a null unit throws.
        /// </summary>
        public LegalActUnitBeltetoModel(LegalActUnitBeltetoModel unit)
        {
            ArticleUnit = unit.ArticleUnit;
            DoubleTiretUnit = unit.DoubleTiretUnit;
            FromRange = unit.FromRange;
            Identifier = unit.Identifier;
            IsCommonPart = unit.IsCommonPart;
            LetterUnit = unit.LetterUnit;
            ParagraphUnit = unit.ParagraphUnit;
            PointUnit = unit.PointUnit;
            Status = unit.Status;
            StatusDetails = unit.StatusDetails;
            SubParagraphUnit = unit.SubParagraphUnit;
            TiretUnit = unit.TiretUnit;
        }

        /// <summary>
        /// Reads the unitFromBelteto argument, not this instance. Each mark that passes
        /// IsNotNullOrEmpty is appended with its prefix, in the order art., §, ust., pkt, lit.,
        /// tiret. DoubleTiretUnit is never included. With only article 5, sub-paragraph 2 and point
        /// 3 set, the result is "art. 5 ust. 2 pkt 3", and with no marks set it is an empty string.
        /// </summary>
        public string GetFullUnitMark(LegalActUnitBeltetoModel unitFromBelteto, bool getOnlyMain = false)
        {
            string unitMark = string.Empty;
            if (unitFromBelteto.ArticleUnit.IsNotNullOrEmpty())
            {
                unitMark = string.Format("art. {0}", unitFromBelteto.ArticleUnit);
                // With getOnlyMain set, an article ends the build at once as "art. N".
                if (getOnlyMain)
                {
                    return unitMark;
                }
            }
            // Without an article, getOnlyMain has no effect, so paragraph 4 and point 1 give "§ 4
            // pkt 1".
            if (unitFromBelteto.ParagraphUnit.IsNotNullOrEmpty())
            {
                if (unitMark.IsNotNullOrEmpty())
                {
                    if (getOnlyMain)
                    {
                        return unitMark;
                    }
                    unitMark = string.Format("{0} ", unitMark);
                }
                unitMark = string.Format("{0}§ {1}", unitMark, unitFromBelteto.ParagraphUnit);
            }
            // Each lower level follows one pattern: a space only if something precedes it, then
            // the prefix and the mark.
            if (unitFromBelteto.SubParagraphUnit.IsNotNullOrEmpty())
            {
                if (unitMark.IsNotNullOrEmpty())
                {
                    unitMark = string.Format("{0} ", unitMark);
                }
                unitMark = string.Format("{0}ust. {1}", unitMark, unitFromBelteto.SubParagraphUnit);
            }
            if (unitFromBelteto.PointUnit.IsNotNullOrEmpty())
            {
                if (unitMark.IsNotNullOrEmpty())
                {
                    unitMark = string.Format("{0} ", unitMark);
                }
                unitMark = string.Format("{0}pkt {1}", unitMark, unitFromBelteto.PointUnit);
            }
            if (unitFromBelteto.LetterUnit.IsNotNullOrEmpty())
            {
                if (unitMark.IsNotNullOrEmpty())
                {
                    unitMark = string.Format("{0} ", unitMark);
                }
                unitMark = string.Format("{0}lit. {1}", unitMark, unitFromBelteto.LetterUnit);
            }
            if (unitFromBelteto.TiretUnit.IsNotNullOrEmpty())
            {
                if (unitMark.IsNotNullOrEmpty())
                {
                    unitMark = string.Format("{0} ", unitMark);
                }
                unitMark = string.Format("{0}tiret {1}", unitMark, unitFromBelteto.TiretUnit);
            }

            return unitMark;
        }
    }

    /// <summary>
    /// Simple unit with its last update date, used as the unit list of UpdateLegalActRequestModel.
    /// </summary>
    public class LegalActUnitWithDateSimpleBeltetoModel : LegalActUnitSimpleBeltetoModel
    {
        public DateTime UnitLastUpdateDate { get; set; }
    }

    /// <summary>
    /// Addressed unit with a nullable end of validity, its full mark, and the act and amendment
    /// ids.
    /// </summary>
    public class LegalActUnitWithDatesBeltetoModel : LegalActUnitBeltetoModel
    {
        public DateTime? ValidTo { get; set; }        
        public bool IsConsolidationTextWording { get; set; }
        public string FullMark { get; set; }
        public int LegalActId { get; set; }
        public int AmendmentId { get; set; }
    }
}
