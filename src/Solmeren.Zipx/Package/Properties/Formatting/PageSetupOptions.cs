/*
 * Paper size, orientation, column layout and margins for the page.
 */
using System;
using CommonShared;
using CommonShared.Enumerations;

namespace Solmeren.Zipx.Package.Properties.Formatting
{
    [Serializable]
    public sealed class PageSetupOptions
    {
        public PaperKindSize PaperSize { get; set; }
        public PageOrientationOptions Orientation { get; set; }
        public int Columns { get; set; }
        public double ColumnSpacing { get; set; }
        /// <summary>
        /// Written as a nested element; on load an existing instance is reused, and one is created
        /// only if it is null.
        /// </summary>
        public PageMarginOptions Margins { get; set; }
    }
}
