/*
 * Serializable title formatting settings covering emphasis, alignment, placement, spacing and
 * font. These are plain auto-properties with no logic, validation or initial values.
 */
using System;
using CommonShared.Enumerations;

namespace Solmeren.Zipx.Package.Properties.Formatting
{
    [Serializable]
    public sealed class TitleOptions
    {
        public bool IsBold { get; set; }

        public bool IsCaps { get; set; }

        public TextAlignment Alignment { get; set; }

        public bool IsInNewLine { get; set; }

        public double SpaceBefore { get; set; }

        public double SpaceAfter { get; set; }

        public LineSpacingValue LineSpacing { get; set; }

        public string FontFamily { get; set; }
        public int FontSize { get; set; }
    }
}
