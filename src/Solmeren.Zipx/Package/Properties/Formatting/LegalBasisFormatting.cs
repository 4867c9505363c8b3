/*
 * Formatting for the legal-basis paragraph: the base paragraph settings plus its own font.
 */
using System;
using CommonShared;
using CommonShared.Enumerations;

namespace Solmeren.Zipx.Package.Properties.Formatting
{
    [Serializable]
    public class LegalBasisFormatting : ElementFormatting
    {
        public string FontFamily { get; set; }
        public int FontSize { get; set; }

        /// <summary>
        /// Hides ElementFormatting.Default with the same paragraph values, plus an 11-point font.
        /// It is static, so XSerializer, which reads only instance properties, never writes it.
        /// </summary>
        public static new LegalBasisFormatting Default
        {
            get
            {
                return new LegalBasisFormatting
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
					ForceAlign = false,
                    FontFamily = "Times New Roman",
                    FontSize = 11
                };
            }
        }
    }
}
