/*
 * Describes paragraph formatting in which properties may be unset: ParagraphAlignment.Unknown,
 * TriState.Undefined, or the sentinel EMPTY (-100) for numbers. It derives the effective start of
 * the first line and the kind of first-line indent from the stored indents, compares formats
 * through Equals, and offers a concrete Default and an all-unset Empty.
 */
using System;
using Legislator.Attributes.Enumerations;

namespace Legislator.Magic.Document.Model.Formatting
{
    public class ParagraphFormat : IComparable<ParagraphFormat>
    {
        public const float EMPTY = -100f;

        public ParagraphAlignment Align { get; set; } = ParagraphAlignment.Unknown;
        public TriState KeepWithNext { get; set; } = TriState.Undefined;
        public TriState Hyphenation { get; set; } = TriState.Undefined;
        public float SpaceBefore { get; set; } = EMPTY;
        public float SpaceAfter { get; set; } = EMPTY;
        public TriState NoSpaceBetweenParagraphsOfSameStyle { get; set; } = TriState.Undefined;
        public float FirstLineIndent { get; set; } = EMPTY;
        public float LeftIndent { get; set; } = EMPTY;

        /// <summary>
        /// Adds FirstLineIndent to LeftIndent, counting an unset LeftIndent as 0 and ignoring an
        /// unset FirstLineIndent. LeftIndent 36 with FirstLineIndent -18 gives 18; LeftIndent unset
        /// with FirstLineIndent 10 gives 10; both unset gives 0.
        /// </summary>
        public float RealLeftIndent
        {
            get
            {
                float indent = 0;

                if (this.LeftIndent != EMPTY)
                {
                    indent = this.LeftIndent;
                }

                if (this.FirstLineIndent != EMPTY)
                {
                    return indent + this.FirstLineIndent;
                }
                else
                {
                    return indent;
                }
            }    
        }
        /// <summary>
        /// Unlike the other numeric properties, RightIndent starts at 0 on a new instance rather
        /// than at EMPTY; only Empty sets it to EMPTY, so new ParagraphFormat() and Empty are not
        /// equal under Equals.
        /// </summary>
        public float RightIndent { get; set; }
        public TriState MirrorIndents { get; set; }
        public WordLineSpacing LineSpacingRule { get; set; } = WordLineSpacing.Single;

        /// <summary>
        ///     Typ wcięcia pierwszego wiersza - wykuszone, żadne lub normalne
        /// </summary>
        public FirstLineIndentType FirstLineIndentType
        {
            get
            {
                // Chosen by sign alone: 12 gives Normal, -12 gives Outdented and exactly 0 gives
                // None.
                if (this.FirstLineIndent > 0)
                {
                    return FirstLineIndentType.Normal;
                }

                if (this.FirstLineIndent < 0)
                {
                    return FirstLineIndentType.Outdented;
                }

                return FirstLineIndentType.None;
            }
        }

        #region IComparable<ParagraphFormat> Members

        /// <summary>
        /// Only tells equal from unequal: it returns 0 when Equals holds and 1 otherwise, never a
        /// negative value.
        /// </summary>
        public int CompareTo(ParagraphFormat other)
        {
            return this.Equals(other) ? 0 : 1;
        }

        #endregion
        public override bool Equals(object obj)
        {
            if (obj is ParagraphFormat format)
            {
                // Compares alignment, spacing, indents, keep-with-next, hyphenation, mirrored
                // indents and the same-style spacing flag. LineSpacingRule takes no part, so two
                // formats that differ only in line spacing are equal. Anything that is not a
                // ParagraphFormat, null included, falls back to object.Equals and gives false.
                return
                    this.Align == format.Align &&
                    this.SpaceBefore == format.SpaceBefore &&
                    this.SpaceAfter == format.SpaceAfter &&
                    this.FirstLineIndent == format.FirstLineIndent &&
                    this.LeftIndent == format.LeftIndent &&
                    this.KeepWithNext == format.KeepWithNext &&
                    this.Hyphenation == format.Hyphenation &&
                    this.RightIndent == format.RightIndent &&
                    this.MirrorIndents == format.MirrorIndents &&
                    this.FirstLineIndentType == format.FirstLineIndentType &&
                    this.NoSpaceBetweenParagraphsOfSameStyle ==
                    format.NoSpaceBetweenParagraphsOfSameStyle;
            }

            return base.Equals(obj);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Justified text with zero indents and spacing and one-and-a-half line spacing; like
        /// Empty, it is one shared instance, so editing its properties affects all readers.
        /// </summary>
        public static ParagraphFormat Default = new ParagraphFormat()
        {
            Align = ParagraphAlignment.Justify,
            FirstLineIndent = 0,
            LeftIndent = 0,
            Hyphenation = TriState.Undefined,
            KeepWithNext = TriState.Undefined,
            SpaceAfter = 0,
            SpaceBefore = 0,
            RightIndent = 0,
            MirrorIndents = TriState.Undefined,
            LineSpacingRule = WordLineSpacing.OneAndAHalf,
            NoSpaceBetweenParagraphsOfSameStyle = TriState.Undefined
        };

        public static ParagraphFormat Empty = new ParagraphFormat()
        {
            Align = ParagraphAlignment.Unknown,
            FirstLineIndent = EMPTY,
            LeftIndent = EMPTY,
            Hyphenation = TriState.Undefined,
            KeepWithNext = TriState.Undefined,
            SpaceAfter = EMPTY,
            SpaceBefore = EMPTY,
            RightIndent = EMPTY,
            MirrorIndents = TriState.Undefined,
            LineSpacingRule = WordLineSpacing.Single,
            NoSpaceBetweenParagraphsOfSameStyle = TriState.Undefined
        };
    }
}
