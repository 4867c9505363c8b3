/*
 * Describes how one table column is formatted: borders, indent, wrapping, font size, bold and the
 * alignment of header and value cells. The static factory methods build common presets, each
 * taking a single flag for all four borders and an optional font size. Clone makes an independent
 * copy that includes a new Borders object, so a preset can be copied and changed without affecting
 * the source. Borders holds the four border sides, all of them on by default.
 */
using GALRIZO.BestiaPlugin.Utils;
using System;

namespace GALRIZO.BestiaPlugin.Utils
{
    public class TableColumnFormatOptions : ICloneable
    {
        public Borders Borders { get; set; }
        public int IndentLevel { get; set; }
        /// <summary>
        /// Wrapping stays on unless turned off, including in every factory preset.
        /// </summary>
        public bool IsWrapText { get; set; } = true;

        /// <summary>
        /// Rozmiar czcionki
        /// </summary>
        public int FontSize { get; set; }
        /// <summary>
        /// Czcinka pogrubiona (pisana w cały komórkę)
        /// </summary>
        public bool IsBold { get; set; }
      
        /// <summary>
        /// Wyrównanie tekstu w komórce kolumny (wyrównanie za nazwą kolumny, jeżeli nie jest wskazany futer)
        /// </summary>
        public CellTextAligment CellTextAligment { get; set; }

        /// <summary>
        /// Wyrównanie tekstu wyswielanego wierszach (wyrównanie wartości wyswietlane pod nazwa kolumny, jeżeli nie jest wskazany futer)
        /// </summary>
        public CellTextAligment CellTextValueColumns { get; set; }

        public TableColumnFormatOptions()
        {
            // A fresh Borders has all four sides on.
            Borders = new Borders();
        }

      

        /// <summary>
        /// With borders false, all four sides are off. A null fontSize leaves FontSize at 0.
        /// </summary>
        public static TableColumnFormatOptions GetColumnCenter(bool borders = true, int? fontSize = null)
        {
            var opt = new TableColumnFormatOptions() { CellTextAligment = CellTextAligment.Center, Borders = new Borders(borders) };
            if (fontSize != null) opt.FontSize = fontSize.Value;
            return opt;
        }

        public static TableColumnFormatOptions GetColumnCenterBold(bool borders = true, int? fontSize = null)
        {
            var opt = new TableColumnFormatOptions() { CellTextAligment = CellTextAligment.Center, IsBold = true, Borders = new Borders(borders) };
            if (fontSize != null) opt.FontSize = fontSize.Value;
            return opt;
        }

        public static TableColumnFormatOptions GetColumnAlignLeftBold(bool borders = true, int? fontSize = null)
        {
            var opt = new TableColumnFormatOptions() { CellTextAligment = CellTextAligment.Left, IsBold = true, Borders = new Borders(borders) };
            if (fontSize != null) opt.FontSize = fontSize.Value;
            return opt;
        }

        public static TableColumnFormatOptions GetColumnAlignLeft(bool borders = true, int? fontSize = null)
        {
            var opt = new TableColumnFormatOptions() { CellTextAligment = CellTextAligment.Left, IsBold = false, Borders = new Borders(borders) };
            if (fontSize != null) opt.FontSize = fontSize.Value;
            return opt;
        }

        public static TableColumnFormatOptions GetColumnAlignRightBold(bool borders = true, int? fontSize = null)
        {
            var opt = new TableColumnFormatOptions() { CellTextAligment = CellTextAligment.Right, IsBold = true, Borders = new Borders(borders) };
            if (fontSize != null) opt.FontSize = fontSize.Value;
            return opt;
        }

        public static TableColumnFormatOptions GetColumnAlignRight(bool borders = true, int? fontSize = null)
        {
            // IsBold is not set here and stays false, as in GetColumnAlignLeft.
            var opt = new TableColumnFormatOptions() { CellTextAligment = CellTextAligment.Right, Borders = new Borders(borders) };
            if (fontSize != null) opt.FontSize = fontSize.Value;
            return opt;
        }

       
        public object Clone()
        {
            // Borders is copied side by side into a new object, so changing the clone's borders
            // leaves this instance's borders unchanged. The other properties are value types and
            // copy directly.
            return new TableColumnFormatOptions()
            {
                Borders = new Borders() { Bottom = this.Borders.Bottom, Left = this.Borders.Left, Right = this.Borders.Right, Top = this.Borders.Top },
                CellTextAligment = this.CellTextAligment,
                CellTextValueColumns = CellTextValueColumns,
                FontSize = FontSize,
                IndentLevel = IndentLevel,
                IsBold = IsBold,
                IsWrapText = IsWrapText
            };
        }
    }
    public class Borders
    {
        public bool Left { get; set; } = true;
        public bool Top { get; set; } = true;
        public bool Right { get; set; } = true;
        public bool Bottom { get; set; } = true;

        /// <summary>
        /// True only when all four sides are on; a single missing side makes it false.
        /// </summary>
        public bool All
        {
            get { return Left && Right && Top && Bottom; }
        }

        /// <summary>
        /// Relies on the property initialisers, so a default Borders has every side on.
        /// </summary>
        public Borders()
            : base()
        { }

        /// <summary>
        /// Sets every side to one value, so Borders(false) gives a cell with no border.
        /// </summary>
        public Borders(bool all)
            : this()
        {
            Left = all;
            Top = all;
            Right = all;
            Bottom = all;
        }

        public Borders(bool left, bool top, bool right, bool bottom)
            : this()
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }
}
