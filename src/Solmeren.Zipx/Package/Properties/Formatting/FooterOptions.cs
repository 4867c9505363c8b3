/*
 * Footer visibility, font and page-numbering options, held as plain properties for XSerializer.
 */
using System;
using CommonShared;
using CommonShared.Enumerations;

namespace Solmeren.Zipx.Package.Properties.Formatting
{
    [Serializable]
    public sealed class FooterOptions
    {
		public bool Visible { get; set; }
		public bool IdVisible { get; set; }
		public bool StatusVisible { get; set; }
		public bool PageNumberVisible { get; set; }
		public string FontFamily { get; set; }
		public int FontSize { get; set; }
		public int PageStartingNumber { get; set; }
		public bool ShowPageTotal { get; set; }
		public bool DifferentOddAndEvenPages { get; set; }
        /// <summary>
        /// XSerializer only overwrites properties whose element is present, so an XML without these
        /// three elements leaves them at true.
        /// </summary>
        public bool ShowPageTotalText { get; set; } = true;
        public bool ShowLine { get; set; } = true;
        public bool RestartPageNumberingForAttachments { get; set; } = true;
	}
}
