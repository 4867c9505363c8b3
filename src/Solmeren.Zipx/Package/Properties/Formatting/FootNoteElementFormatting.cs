/*
 * Footnote formatting: the base paragraph settings plus a font and two footnote placement and
 * numbering flags.
 */
using System;
using CommonShared;
using CommonShared.Enumerations;

namespace Solmeren.Zipx.Package.Properties.Formatting
{
    [Serializable]
    public sealed class FootNoteElementFormatting : ElementFormatting
    {
        public string FontFamily { get; set; }
        public int FontSize { get; set; }
        public bool FootNotesOnCurrentPage { get; set; }
        public bool ContinuousNumbering { get; set; }

        /// <summary>
        /// Builds a new instance from ElementFormatting.Default plus fixed footnote values: an
        /// 8-point font, footnotes on the current page, no continuous numbering.
        /// </summary>
        public static FootNoteElementFormatting Empty
        {
            get
            {
                // The base Default returns a plain ElementFormatting that cannot be cast down, so
                // each base property is copied one by one.
                var d = ElementFormatting.Default;
                var t = new FootNoteElementFormatting
                {
                    Alignment = d.Alignment, LeftIndent = d.LeftIndent, RightIndent = d.RightIndent, KeepTogether = d.KeepTogether,
                    KeepWithNext = d.KeepWithNext, FirstLineIndent = d.FirstLineIndent, LineSpacing = d.LineSpacing,
                    SpaceBefore = d.SpaceBefore, SpaceAfter = d.SpaceAfter, IsBold = d.IsBold, IsCaps = d.IsCaps,
                    LeftIndentWithPrior = d.LeftIndentWithPrior, ForceAlign = d.ForceAlign
                };

                t.FontFamily = "Verdana";
                t.FontSize = 8;
                t.FootNotesOnCurrentPage = true;
                t.ContinuousNumbering = false;

                return t;
            }
        }
    }
}
