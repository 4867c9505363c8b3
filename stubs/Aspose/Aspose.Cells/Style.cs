// Stand-in for Aspose.Cells (stubs/Aspose): the look of a cell: font, fill, borders, alignment, wrapping,
// indent and number format. Cells hand out copies; a changed copy is put back with SetStyle.
using System.Collections.Generic;
using System.Linq;

namespace Aspose.Cells
{
    public class Style
    {
        private Dictionary<BorderType, Border> borders = new Dictionary<BorderType, Border>
        {
            [BorderType.LeftBorder] = new Border(), [BorderType.RightBorder] = new Border(),
            [BorderType.TopBorder] = new Border(), [BorderType.BottomBorder] = new Border()
        };

        public Font Font { get; private set; } = new Font();

        public BorderCollection Borders => new BorderCollection(borders);

        public TextAlignmentType HorizontalAlignment { get; set; } = TextAlignmentType.General;

        public TextAlignmentType VerticalAlignment { get; set; } = TextAlignmentType.Bottom;

        public bool IsTextWrapped { get; set; }

        public int IndentLevel { get; set; }

        /// <summary>A built-in number format: 0 general, 1 "0", 2 "0.00", 3 "#,##0", 4 "#,##0.00", ...</summary>
        public int Number { get; set; }

        internal string Custom { get; private set; }

        /// <summary>Background colour as 0xRRGGBB, or null for none.</summary>
        internal int? Fill;

        /// <summary>A number format of the spreadsheet's own pattern language, such as "### ##0.00".</summary>
        public void SetCustom(string custom, bool builtinPreference) => Custom = custom;

        internal void SetAllBorders(CellBorderType type)
        {
            foreach (var border in borders.Values)
                border.LineStyle = type;
        }

        internal Style Copy()
        {
            var copy = (Style)MemberwiseClone();
            copy.Font = Font.Copy();
            copy.borders = borders.ToDictionary(b => b.Key, b => new Border { LineStyle = b.Value.LineStyle });
            return copy;
        }
    }

    public class Font
    {
        public bool IsBold { get; set; }

        public double Size { get; set; } = 10;

        internal string Name = "Arial";

        internal bool IsItalic;

        /// <summary>0xRRGGBB.</summary>
        internal int Color;

        internal Font Copy() => (Font)MemberwiseClone();
    }

    public class BorderCollection
    {
        private readonly Dictionary<BorderType, Border> borders;

        internal BorderCollection(Dictionary<BorderType, Border> borders)
        {
            this.borders = borders;
        }

        public Border this[BorderType borderType] => borders[borderType];
    }

    public class Border
    {
        public CellBorderType LineStyle { get; set; }
    }
}
