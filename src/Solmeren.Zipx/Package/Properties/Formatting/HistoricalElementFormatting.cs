/*
 * Options for showing historical changes: three colours, italics, a footer font and a switch to
 * turn the colours off.
 */
using System;
using CommonShared;
using CommonShared.Enumerations;
using System.Drawing;

namespace Solmeren.Zipx.Package.Properties.Formatting
{
    [Serializable]
    public sealed class HistoricalElementFormatting
    {
        /// <summary>
        /// XSerializer stores a Color as its ARGB integer and reads it back with Color.FromArgb, so
        /// only the ARGB value survives, not a colour name.
        /// </summary>
        public Color AddColor { get; set; }
        public Color ChangeColor { get; set; }
        public Color DeleteColor { get; set; }
        public bool IsItalic { get; set; }
        public string HistoricalFooterFontFamily { get; set; }
        public int HistoricalFooterFontSize { get; set; }
		public bool DisableColors { get; set; }
    }
}
