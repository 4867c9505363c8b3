using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020Covid {
    #region UTILS
    #region PageColumn
    public class PageColumn {
        public string Symbol { get; set; }
        public double Width { get; set; }
        public int Index { get; set; }
        public int Year { get; set; }
        public PageColumn() { }
    }
    public class PageColumnRange {
        public PageColumn Start { get; set; }
        public PageColumn End { get; set; }
        public PageColumnRange() { }
    }
    #endregion
    #region PageHeaderCellTitle
    /// <summary>
    /// Holds the title parts in display order. IndentLevel defaults to 0.
    /// </summary>
    public class PageHeaderCellTitle : List<PageHeaderCellTitleElement> {
        public int IndentLevel { get; set; }
        /// <summary>
        /// The text is written in bold.
        /// </summary>
        public bool IsBold { get; set; }
        /// <summary>
        /// The caller's wish that the cell fit its text; the header generators lay the columns out from the
        /// page widths (PageWidth) and do not read it.
        /// </summary>
        public bool AutoFit { get; set; }
        public PageHeaderCellTitle() { }
        /// <summary>
        /// The page generators also name the footnote a note (isClickable, refNote and tooltip) or a footer
        /// (footerNumber and footerText); bold or isBold makes the text bold.
        /// </summary>
        public PageHeaderCellTitle(string text, bool addUpperX = false, bool addFootnote = false, string footnoteNumber = null, string footnoteText = null, int indentLevel = 0,
            bool isBold = false, bool bold = false, bool autofit = false, bool isClickable = false, string refNote = null, string tooltip = null, string footerNumber = null, string footerText = null) : this() {
            IndentLevel = indentLevel;
            IsBold = isBold || bold;
            AutoFit = autofit;
            addFootnote = addFootnote || isClickable;
            footnoteNumber = footnoteNumber ?? refNote ?? footerNumber;
            footnoteText = footnoteText ?? tooltip ?? footerText;
            // Elements are added in a fixed order: text first, then the X marker, then the
            // footnote. A null or empty text adds no text element, so the X marker or footnote may
            // end up as the first element.
            if(text.IsNotNullOrEmpty()) { Add(new PageHeaderCellTitleElement { Type = PageHeaderCellTitleElementType.Text, Description = string.Empty, Value = text }); }
            if(addUpperX) { AddUpperX(); }
            // The footnote element holds the number in Value and its text in Description. Either
            // one stays null when the matching argument is omitted.
            if(addFootnote) { Add(new PageHeaderCellTitleElement { Type = PageHeaderCellTitleElementType.Footnote, Description = footnoteText, Value = footnoteNumber }); }
        }
        /// <summary>
        /// Returns the element it added so the caller can change it in place. Each call adds
        /// another X marker.
        /// </summary>
        public PageHeaderCellTitleElement AddUpperX() { var pghctElement = new PageHeaderCellTitleElement { Type = PageHeaderCellTitleElementType.UpperX, Description = string.Empty, Value = "X" }; Add(pghctElement); return pghctElement; }
    }
    public class PageHeaderCellTitleElement {
        public PageHeaderCellTitleElementType Type { get; set; }
        public string Value { get; set; }
        public string Description { get; set; }
        public PageHeaderCellTitleElement() { }
        public PageHeaderCellTitleElement(string value) : this() {
            Type = PageHeaderCellTitleElementType.Text;
            Value = value;
        }
    }
    #endregion
    #endregion
}
