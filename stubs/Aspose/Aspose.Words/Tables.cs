// Stand-in for Aspose.Words (stubs/Aspose): tables, rows and cells with their widths, paddings and borders.
using System.Drawing;
using System.Linq;

namespace Aspose.Words.Tables
{
    public enum TextWrapping { None, Around }

    public enum CellVerticalAlignment { Top, Center, Bottom }

    /// <summary>A width in points or in percent of the text width; Auto shares what is left.</summary>
    public sealed class PreferredWidth
    {
        private PreferredWidth(double value, bool percent)
        {
            Value = value;
            IsPercent = percent;
        }

        /// <summary>
        /// Value and IsPercent are internal here, whereas Aspose.Words exposes Value and a Type
        /// property publicly.
        /// </summary>
        internal double Value { get; }

        internal bool IsPercent { get; }

        public static PreferredWidth Auto { get; } = new PreferredWidth(0, false);

        public static PreferredWidth FromPercent(double percent) => new PreferredWidth(percent, true);

        public static PreferredWidth FromPoints(double points) => new PreferredWidth(points, false);
    }

    public class Table : CompositeNode
    {
        internal Table(Document doc) : base(doc)
        {
        }

        public override NodeType NodeType => NodeType.Table;

        /// <summary>Kept; the table is laid out in the text flow either way.</summary>
        public TextWrapping TextWrapping { get; set; }

        /// <summary>The borders of the cells that set none of their own.</summary>
        internal BorderCollection Borders = new BorderCollection();

        internal Color BorderColor = Color.Black;

        public void SetBorders(LineStyle lineStyle, double lineWidth, Color color)
        {
            Borders.LineStyle = lineStyle;
            Borders.LineWidth = lineWidth;
            BorderColor = color;
            foreach (var cell in SelfAndDescendants().OfType<Cell>().Where(c => c.ParentNode?.ParentNode == this))
            {
                cell.CellFormat.Borders.LineStyle = lineStyle;
                cell.CellFormat.Borders.LineWidth = lineWidth;
            }
        }

        internal override Node CloneSelf() => new Table(Document) { TextWrapping = TextWrapping, Borders = Borders.Clone(), BorderColor = BorderColor };
    }

    /// <summary>
    /// Row carries no RowFormat in this stub, unlike Aspose.Words, whose Row has one for height,
    /// header repeat and similar row settings.
    /// </summary>
    public class Row : CompositeNode
    {
        internal Row(Document doc) : base(doc)
        {
        }

        public override NodeType NodeType => NodeType.Row;

        internal override Node CloneSelf() => new Row(Document);
    }

    public class Cell : CompositeNode
    {
        internal Cell(Document doc) : base(doc)
        {
        }

        public override NodeType NodeType => NodeType.Cell;

        public CellFormat CellFormat { get; internal set; } = new CellFormat();

        public Paragraph FirstParagraph => Children.OfType<Paragraph>().FirstOrDefault();

        public override string GetText() => base.GetText() + "\a";

        internal override Node CloneSelf() => new Cell(Document) { CellFormat = CellFormat.Clone() };
    }

    public class CellFormat
    {
        /// <summary>Width in points; PreferredWidth, when set, comes first.</summary>
        public double Width { get; set; }

        public PreferredWidth PreferredWidth { get; set; } = PreferredWidth.Auto;

        public CellVerticalAlignment VerticalAlignment { get; set; }

        public TextOrientation Orientation { get; set; }

        public double LeftPadding { get; set; } = 5.4;

        public double RightPadding { get; set; } = 5.4;

        public double TopPadding { get; set; }

        public double BottomPadding { get; set; }

        public BorderCollection Borders { get; private set; } = new BorderCollection();

        public void SetPaddings(double leftPadding, double topPadding, double rightPadding, double bottomPadding)
        {
            LeftPadding = leftPadding;
            TopPadding = topPadding;
            RightPadding = rightPadding;
            BottomPadding = bottomPadding;
        }

        internal CellFormat Clone()
        {
            var copy = (CellFormat)MemberwiseClone();
            copy.Borders = Borders.Clone();
            return copy;
        }
    }
}
