/*
 * Formatting for numbered editing units: the base paragraph settings plus number position, prefix,
 * postfix, bold flag and a custom number.
 */
using System;
using CommonShared;
using CommonShared.Enumerations;
using System.Xml.Serialization;

namespace Solmeren.Zipx.Package.Properties.Formatting
{
    [Serializable]
    public sealed class RedactionElementFormatting : ElementFormatting
    {
        public NumberPosition NrPosition { get; set; }

        public string NrPrefix { get; set; }
        public string NrPostfix { get; set; }
        public bool NrIsBold { get; set; }
		public string CustomNumber { get; set; }

		/// <summary>
		/// New instance per access with base values like ElementFormatting.Default, numbers placed
		/// inside the left margin, and empty prefix, postfix and custom number.
		/// </summary>
		public static new RedactionElementFormatting Default
        {
            get
            {
                return new RedactionElementFormatting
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
                    NrIsBold = false,
                    NrPosition = NumberPosition.LeftInsideMargins,
                    NrPostfix = string.Empty,
                    NrPrefix = string.Empty,
                    RightIndent = 0,
                    SpaceAfter = 0,
                    SpaceBefore = 0,
					CustomNumber = string.Empty
                };
            }
        }

        /// <summary>
        /// XmlIgnore keeps this computed value out of XSerializer in both directions; it has no
        /// setter anyway.
        /// </summary>
        [XmlIgnore]
        public bool ProbablyEmpty
        {
            get
            {
                // True only if every indent and spacing is 0 and both affixes are null or empty;
                // alignment and bold flags are not checked. Example: the repaired PodwojneTiret
                // has LeftIndent 0.6, so it gives false.
                return LeftIndent == 0 && FirstLineIndent == 0 && RightIndent == 0 && 
                SpaceBefore == 0 && SpaceAfter == 0 && NrPrefix.IsNullOrEmpty() && NrPostfix.IsNullOrEmpty();
            }
        }
    }
}
