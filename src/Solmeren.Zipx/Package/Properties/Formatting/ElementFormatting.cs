/*
 * Base paragraph layout settings shared by the element formats: alignment, indents, spacing, keep
 * rules and bold/caps flags. XSerializer writes each public property as a child element, and
 * derived classes add their own fields to the same element.
 */
using System;
using CommonShared;
using CommonShared.Enumerations;
using System.Xml.Serialization;

namespace Solmeren.Zipx.Package.Properties.Formatting
{
    [Serializable]
    public class ElementFormatting
    {
        public TextAlignment Alignment { get; set; }
        public double LeftIndent { get; set; }
        public double RightIndent { get; set; }
        public bool KeepTogether { get; set; }
        public bool KeepWithNext { get; set; }
        public double FirstLineIndent { get; set; }
        public LineSpacingValue LineSpacing { get; set; }
        public double SpaceBefore { get; set; }
        public double SpaceAfter { get; set; }
        public bool IsBold { get; set; }
        public bool IsCaps { get; set; }
        public bool LeftIndentWithPrior { get; set; }
        public bool ForceAlign { get; set; }

        /// <summary>
        /// Returns a new instance on each access: justified, KeepTogether on, every indent and
        /// spacing zero, every other flag off. FootNoteElementFormatting.Empty copies these values,
        /// and derived classes hide this member with their own Default.
        /// </summary>
        public static ElementFormatting Default
        {
            get
            {
                return new ElementFormatting
                {
                    Alignment = TextAlignment.Justify,
                    FirstLineIndent = 0,
                    IsBold = false,
                    IsCaps = false,
                    KeepTogether = true,
                    KeepWithNext = false,
                    LeftIndent = 0,
                    LeftIndentWithPrior = false,
                    LineSpacing = LineSpacingValue.Single,
                    RightIndent = 0,
                    SpaceAfter = 0,
                    SpaceBefore = 0,
					ForceAlign = false
                };
            }
        }
    }
}
