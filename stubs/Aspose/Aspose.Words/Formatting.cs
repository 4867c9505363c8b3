// Stand-in for Aspose.Words (stubs/Aspose): character, paragraph, style, page and list formatting.
// A value not set on a run or paragraph is taken from its style, and a style's from Normal
// (Times New Roman 12 pt, as in a new document).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace Aspose.Words
{
    public enum Underline { None, Single }

    public enum ParagraphAlignment { Left, Center, Right, Justify }

    public enum StyleIdentifier { Normal, Title }

    public enum BreakType { LineBreak }

    public enum HeaderFooterType { FooterPrimary }

    public enum PaperSize { A4, Letter }

    public enum Orientation { Portrait, Landscape }

    public enum TextOrientation { Horizontal }

    public enum LineStyle { None, Single, DashLargeGap }

    public enum SaveFormat { Docx, Pdf, Html, Rtf }

    public enum LoadFormat { Docx, Rtf }

    public enum ImportFormatMode { KeepSourceFormatting }

    /// <summary>The licence call of the stand-in: it checks nothing and reads nothing.</summary>
    public class License
    {
        /// <summary>
        /// Aspose.Words reads and checks the licence here and throws if it is not valid, and
        /// without a licence it runs in evaluation mode.
        /// </summary>
        public void SetLicense(Stream stream)
        {
        }
    }

    public static class ConvertUtil
    {
        public static double MillimeterToPoint(double millimeters) => millimeters * 72.0 / 25.4;
    }

    public class Font
    {
        private readonly Func<Font> fallback;
        private string name;
        private double? size, spacing;
        private bool? bold, italic;
        private Underline? underline;
        private Color? color, highlightColor;

        internal Font(Func<Font> fallback)
        {
            this.fallback = fallback;
        }

        private Font Parent => fallback?.Invoke();

        public string Name { get => name ?? Parent?.Name ?? "Times New Roman"; set => name = value; }

        public double Size { get => size ?? Parent?.Size ?? 12; set => size = value; }

        public bool Bold { get => bold ?? Parent?.Bold ?? false; set => bold = value; }

        public bool Italic { get => italic ?? Parent?.Italic ?? false; set => italic = value; }

        public Underline Underline { get => underline ?? Parent?.Underline ?? Underline.None; set => underline = value; }

        public Color Color { get => color ?? Parent?.Color ?? Color.Empty; set => color = value; }

        public Color HighlightColor { get => highlightColor ?? Parent?.HighlightColor ?? Color.Empty; set => highlightColor = value; }

        /// <summary>Character spacing in points; kept, not laid out.</summary>
        public double Spacing { get => spacing ?? Parent?.Spacing ?? 0; set => spacing = value; }

        public void ClearFormatting()
        {
            name = null;
            size = spacing = null;
            bold = italic = null;
            underline = null;
            color = highlightColor = null;
        }

        internal void CopyFrom(Font other)
        {
            name = other.name;
            size = other.size;
            spacing = other.spacing;
            bold = other.bold;
            italic = other.italic;
            underline = other.underline;
            color = other.color;
            highlightColor = other.highlightColor;
        }
    }

    public class ParagraphFormat
    {
        private readonly Func<ParagraphFormat> fallback;
        private ParagraphAlignment? alignment;
        private double? leftIndent, firstLineIndent, spaceBefore, spaceAfter, lineSpacing;

        internal ParagraphFormat(Func<ParagraphFormat> fallback)
        {
            this.fallback = fallback;
        }

        private ParagraphFormat Parent => fallback?.Invoke();

        public StyleIdentifier StyleIdentifier { get; set; }

        public ParagraphAlignment Alignment { get => alignment ?? Parent?.Alignment ?? ParagraphAlignment.Left; set => alignment = value; }

        public double LeftIndent { get => leftIndent ?? Parent?.LeftIndent ?? 0; set => leftIndent = value; }

        public double FirstLineIndent { get => firstLineIndent ?? Parent?.FirstLineIndent ?? 0; set => firstLineIndent = value; }

        public double SpaceBefore { get => spaceBefore ?? Parent?.SpaceBefore ?? 0; set => spaceBefore = value; }

        public double SpaceAfter { get => spaceAfter ?? Parent?.SpaceAfter ?? 0; set => spaceAfter = value; }

        /// <summary>12 points is single spacing.</summary>
        public double LineSpacing { get => lineSpacing ?? Parent?.LineSpacing ?? 12; set => lineSpacing = value; }

        public void ClearFormatting()
        {
            alignment = null;
            leftIndent = firstLineIndent = spaceBefore = spaceAfter = lineSpacing = null;
            StyleIdentifier = StyleIdentifier.Normal;
        }

        internal void CopyFrom(ParagraphFormat other)
        {
            StyleIdentifier = other.StyleIdentifier;
            alignment = other.alignment;
            leftIndent = other.leftIndent;
            firstLineIndent = other.firstLineIndent;
            spaceBefore = other.spaceBefore;
            spaceAfter = other.spaceAfter;
            lineSpacing = other.lineSpacing;
        }
    }

    public class Style
    {
        internal Style(StyleIdentifier identifier, Style basedOn)
        {
            Font = new Font(() => basedOn?.Font);
            ParagraphFormat = new ParagraphFormat(() => basedOn?.ParagraphFormat);
            if (identifier == StyleIdentifier.Title)
                Font.Size = 28;
        }

        public Font Font { get; }

        public ParagraphFormat ParagraphFormat { get; }
    }

    public class StyleCollection
    {
        private readonly Dictionary<StyleIdentifier, Style> styles = new Dictionary<StyleIdentifier, Style>();

        public Style this[StyleIdentifier identifier]
        {
            get
            {
                if (!styles.TryGetValue(identifier, out var style))
                    styles[identifier] = style = new Style(identifier, identifier == StyleIdentifier.Normal ? null : this[StyleIdentifier.Normal]);
                return style;
            }
        }
    }

    /// <summary>Page size and margins in points; a new section is Letter with 1" and 1.25" margins.</summary>
    public class PageSetup
    {
        private PaperSize? paperSize;
        private Orientation orientation;

        internal double Width => paperSize == PaperSize.A4 ? (orientation == Orientation.Landscape ? 841.9 : 595.3) : (orientation == Orientation.Landscape ? 792 : 612);

        internal double Height => paperSize == PaperSize.A4 ? (orientation == Orientation.Landscape ? 595.3 : 841.9) : (orientation == Orientation.Landscape ? 612 : 792);

        internal double? ExplicitWidth, ExplicitHeight;

        public PaperSize PaperSize { get => paperSize ?? PaperSize.Letter; set { paperSize = value; ExplicitWidth = ExplicitHeight = null; } }

        public Orientation Orientation { get => orientation; set { orientation = value; ExplicitWidth = ExplicitHeight = null; } }

        public double TopMargin { get; set; } = 72;

        public double BottomMargin { get; set; } = 72;

        public double LeftMargin { get; set; } = 90;

        public double RightMargin { get; set; } = 90;

        internal double PageWidth => ExplicitWidth ?? Width;

        internal double PageHeight => ExplicitHeight ?? Height;

        internal PageSetup Clone() => (PageSetup)MemberwiseClone();
    }

    /// <summary>A numbered or bulleted list; level labels are "1.", "a.", "i." or the bullet.</summary>
    public class List
    {
        internal List(bool numbered)
        {
            IsNumbered = numbered;
            ListLevels = new ListLevelCollection(numbered);
        }

        internal bool IsNumbered { get; }

        public ListLevelCollection ListLevels { get; }
    }

    public class ListLevelCollection
    {
        private readonly ListLevel[] levels = new ListLevel[9];

        internal ListLevelCollection(bool numbered)
        {
            // A numbered level gets null here, while in Aspose.Words it gets a format string
            // holding a placeholder character for the number.
            for (int i = 0; i < levels.Length; i++)
                levels[i] = new ListLevel { NumberFormat = numbered ? null : (i % 2 == 0 ? "\u2022" : "o") };
        }

        public ListLevel this[int index] => levels[index];
    }

    public class ListLevel
    {
        /// <summary>The bullet text; for a numbered level it is left null and the number is written.</summary>
        public string NumberFormat { get; set; }
    }

    public class ListFormat
    {
        private readonly DocumentBuilder builder;

        internal ListFormat(DocumentBuilder builder)
        {
            this.builder = builder;
        }

        public List List => builder.CurrentParagraph.List;

        public void ApplyBulletDefault() => Apply(new List(false));

        public void ApplyNumberDefault() => Apply(new List(true));

        public void RemoveNumbers() => Apply(null);

        public void ListIndent() => builder.CurrentParagraph.ListLevel = Math.Min(builder.CurrentParagraph.ListLevel + 1, 8);

        public void ListOutdent() => builder.CurrentParagraph.ListLevel = Math.Max(builder.CurrentParagraph.ListLevel - 1, 0);

        private void Apply(List list)
        {
            builder.CurrentParagraph.List = list;
            builder.CurrentParagraph.ListLevel = 0;
        }
    }

    public class Border
    {
        internal LineStyle? Style;

        public LineStyle LineStyle { get => Style ?? LineStyle.Single; set => Style = value; }

        internal Border Clone() => new Border { Style = Style };
    }

    public class BorderCollection
    {
        internal double? Width;

        public double LineWidth { get => Width ?? 0.5; set => Width = value; }

        /// <summary>Sets the style of all four sides.</summary>
        public LineStyle LineStyle { get => Top.LineStyle; set => Top.LineStyle = Bottom.LineStyle = Left.LineStyle = Right.LineStyle = value; }

        public Border Top { get; private set; } = new Border();

        public Border Bottom { get; private set; } = new Border();

        public Border Left { get; private set; } = new Border();

        public Border Right { get; private set; } = new Border();

        internal BorderCollection Clone() => new BorderCollection { Width = Width, Top = Top.Clone(), Bottom = Bottom.Clone(), Left = Left.Clone(), Right = Right.Clone() };
    }
}
