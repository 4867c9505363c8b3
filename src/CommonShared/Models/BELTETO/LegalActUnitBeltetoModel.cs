/*
 * Adds sub-paragraph, point, letter, tiret and double tiret parts to the attachment, article and
 * paragraph parts of the base. GetFullUnitMark reads every part from the unit passed in, not from
 * the current instance. It joins the parts with spaces in fixed order, from attachment down to
 * tiret.
 */
using System;
using CommonShared.Enumerations;

namespace CommonShared.Models.BELTETO
{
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
        /// Copies the unit parts, the identifier, the status, the status details and both flags.
        /// EditorialTitle, NextUnitNumber, Id and ValidFrom keep their defaults. A null unit throws
        /// NullReferenceException.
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
            AttachmentUnit = unit.AttachmentUnit;
        }
        /// <summary>
        /// Generuje pełną nazwę jednostki, którą można wyszukać w systemie
        /// </summary>
        /// <param name="unitFromBelteto">Tylko ta wewnętrzna klasa jest zgodna z builderem dla tego w systemie</param>
        /// <param name="getOnlyMain">Zwróci tylko samą główną cześć (Artykuł) całej jednostki o pełnej nazwie (np. "art 112")</param>
        public string GetFullUnitMark(LegalActUnitBeltetoModel unitFromBelteto, bool getOnlyMain = false)
        {
            // Only the argument is formatted, and a null argument throws NullReferenceException at
            // the first property read. Example: attachment "1", article "5", sub-paragraph "2" and
            // point "3" give "zał. 1 art. 5 ust. 2 pkt 3". With no parts set, the result is an
            // empty string.
            var strBuilder = new System.Text.StringBuilder();

            if (unitFromBelteto.AttachmentUnit.IsNotNullOrEmpty())
                strBuilder.Append("zał. ").Append(unitFromBelteto.AttachmentUnit);

            if (unitFromBelteto.ArticleUnit.IsNotNullOrEmpty())
            {
                // A space is added only after earlier text, so the mark never starts with a
                // separator.
                if (strBuilder.Length > 0)
                    strBuilder.Append(" ");
                strBuilder.Append("art. ").Append(unitFromBelteto.ArticleUnit);
                // With getOnlyMain set, the mark ends right after the article, so the example
                // above gives "zał. 1 art. 5".
                if (getOnlyMain)
                    return strBuilder.ToString();
            }
            if (unitFromBelteto.ParagraphUnit.IsNotNullOrEmpty())
            {
                if (strBuilder.Length > 0)
                    strBuilder.Append(" ");
                strBuilder.Append("§ ").Append(unitFromBelteto.ParagraphUnit);
                // This return is reached only when no article was appended, so paragraph "4" alone
                // gives "§ 4". With neither article nor paragraph set, getOnlyMain has no effect.
                if (getOnlyMain)
                    return strBuilder.ToString();
            }
            if (unitFromBelteto.SubParagraphUnit.IsNotNullOrEmpty())
            {
                if (strBuilder.Length > 0)
                    strBuilder.Append(" ");
                strBuilder.Append("ust. ").Append(unitFromBelteto.SubParagraphUnit);
            }
            if (unitFromBelteto.PointUnit.IsNotNullOrEmpty())
            {
                if (strBuilder.Length > 0)
                    strBuilder.Append(" ");
                strBuilder.Append("pkt ").Append(unitFromBelteto.PointUnit);
            }
            if (unitFromBelteto.LetterUnit.IsNotNullOrEmpty())
            {
                if (strBuilder.Length > 0)
                    strBuilder.Append(" ");
                strBuilder.Append("lit. ").Append(unitFromBelteto.LetterUnit);
            }
            if (unitFromBelteto.TiretUnit.IsNotNullOrEmpty())
            {
                if (strBuilder.Length > 0)
                    strBuilder.Append(" ");
                strBuilder.Append("tiret ").Append(unitFromBelteto.TiretUnit);
            }
            return strBuilder.ToString();
        }
    }
}
