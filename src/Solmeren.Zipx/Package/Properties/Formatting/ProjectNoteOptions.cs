/*
 * Settings for the project note: visibility, header and detail text, font, header styling,
 * alignment and indents.
 */
using System;
using CommonShared;
using CommonShared.Enumerations;

namespace Solmeren.Zipx.Package.Properties.Formatting
{
    [Serializable]
    public sealed class ProjectNoteOptions
    {
        /// <summary>
        /// A constant rather than a property, so XSerializer neither writes nor reads it.
        /// </summary>
        public const string DEFAULT_HEADER = "Projekt";

        public bool Visible { get; set; }
        public bool HeaderVisible { get; set; }

        public string HeaderText { get; set; }
        public string DetailedText { get; set; }
        public string FontFamily { get; set; }
        public int FontSize { get; set; }

        public bool HeaderIsUnderlined { get; set; }
        public bool HeaderInItalics { get; set; }
        public bool HeaderIsBold { get; set; }
        public TextAlignment Alignment { get; set; }

        public double LeftIndent { get; set; }
        public double RightIndent { get; set; }
    }
}
