/*
 * Builds the XElement rows of a forecast table at four indentation levels, plus summary rows. Each
 * row begins with a symbol and description cell, sized from SplitTable.ColumnManager, and
 * AddIndexes attaches optional index marks to the description cell. AddYearsToRow then appends the
 * value cells. It looks the symbol up in Document and writes execution cells and one cell per year
 * from StartYear to EndYear, or the same number of "x" cells when no position matches. The format
 * field is shared between calls: RowLevel_2 can replace it and the level 2 to 4 methods set it
 * non-bold, so a row inherits whatever earlier calls left there.
 */
using GALRIZO.BestiaPlugin.Enums.EnumerationsXML;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020.ColumnsReport;
using GALRIZO.BestiaPlugin.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport.Extensions;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport.Indexes;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport.SplitTable;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport.ContentGenerator;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport
{
    public class WpfForecastRowDescriptionGeneator
    {
        /// <summary>
        /// Built in the constructor from the helper and SplitTable.IsFootnoteEnabled. AddIndexes
        /// asks it for the mark of every numbered index, so replacing it changes how those marks
        /// are drawn.
        /// </summary>
        public ISplitIndexDrawManager SplitIndexManager { get; set; }
        public WpfForecastSplitTableModel SplitTable { get; set; }
        public PlaningDocumentModel Document { get; set; }
        /// <summary>
        /// Formats the text of every value cell. The four-argument constructor replaces the default
        /// one.
        /// </summary>
        IPositionValueFormater PositionValueFormater;
        IGeneratorCommonHelper htmlGenerator;
        /// <summary>
        /// Reads through SplitTable on every access, so SplitTable must be set before any row is
        /// built, and swapping it changes all later widths.
        /// </summary>
        internal ColWidthCalculatorForecastWpf ColumnManager { get { return SplitTable.ColumnManager; } }
        private int defaultFont = 8;
        /// <summary>
        /// The format field initializer has already run when this body starts, so setting its font
        /// size here is valid.
        /// </summary>
        public WpfForecastRowDescriptionGeneator(IGeneratorCommonHelper generatorCommonHelper, WpfForecastSplitTableModel splitTable, PlaningDocumentModel document)
        {
            this.htmlGenerator = generatorCommonHelper;
            SplitTable = splitTable;
            this.Document = document;
            format.FontSize = defaultFont;
            SplitIndexManager = new SplitIndexDrawer(generatorCommonHelper, splitTable.IsFootnoteEnabled);
            this.PositionValueFormater = new WPFPositionValueFormaterVer2();
        }
        public WpfForecastRowDescriptionGeneator(IGeneratorCommonHelper generatorCommonHelper, WpfForecastSplitTableModel splitTable, PlaningDocumentModel document, IPositionValueFormater positionValueFormater)
            : this(generatorCommonHelper, splitTable, document)
        {
            this.PositionValueFormater = positionValueFormater;
        }
        /// <summary>
        /// Shared, mutable format used by the level 2 to 4 rows, the empty value cells and the "x"
        /// cells. A format passed to RowLevel_2 stays here for all later rows.
        /// </summary>
        TableColumnFormatOptions format = new TableColumnFormatOptions();
        /// <summary>
        /// Joins symbol and description, so "1" and "Income" become "1. Income". The symbol is also
        /// passed as the position, which means the row always gets value cells through
        /// AddYearsToRow.
        /// </summary>
        public XElement RowLevel_1(string symbol, string description, IndexModelRender indexModel = null, TableColumnFormatOptions _format = null)
        {
            var descriptionRow = string.Format("{0}. {1}", symbol, description);
            return RowLevel_1(descriptionRow, indexModel, _format, symbol);
        }

        /// <summary>
        /// The caller's format is used as given; only the bold, left-aligned default gets the font
        /// size of 8. The shared format field is neither read nor changed here, apart from the
        /// empty cells added by AddEmptyYearsMarge.
        /// </summary>
        public XElement RowLevel_1(string description, IndexModelRender indexModel = null, TableColumnFormatOptions _format = null, string position = null)
        {
            if (_format == null)
            {
                _format = TableColumnFormatOptions.GetColumnAlignLeftBold(true);
                _format.FontSize = defaultFont;
            }
            var xRow = htmlGenerator.CreateRow();
            var xDescriptionCell = htmlGenerator.CreateColumn(description, _format, 0, 4, ColumnManager.Level1Description);
            // No symbol cell is passed, so an index model's SymbolIndexUpper is ignored on level 1
            // rows.
            AddIndexes(indexModel, xDescriptionCell);
            xRow.Add(xDescriptionCell);

            // Without a position the row gets ValueColumnCount blank cells rather than "x" cells,
            // and no document lookup is made.
            if (position == null)
            {
                AddEmptyYearsMarge(xRow);
            }
            else
            {
                AddYearsToRow(xRow, position);
            }
            return xRow;
        }

        /// <summary>
        /// Adds ValueColumnCount cells with empty text and the shared format, each as wide as one
        /// value column.
        /// </summary>
        private void AddEmptyYearsMarge(XElement xml)
        {
            var celWidth = ColumnManager.GetSingleValueWidth;

            for (int i = 0; i < SplitTable.ValueColumnCount; i++)
            {
                var cell = htmlGenerator.CreateColumn(string.Empty, format, 0, 0, celWidth);
                xml.Add(cell);
            }
        }

        /// <summary>
        /// Builds a level 2 row with no symbol whose value area is one merged cell. The given or
        /// default format goes on to replace the shared format through RowLevel_2.
        /// </summary>
        public XElement RowLevel_2_Summary(string description, IndexModelRender indexModel = null, TableColumnFormatOptions formatArg = null)
        {
            if (formatArg == null)
            {
                formatArg = TableColumnFormatOptions.GetColumnAlignLeft(true);
            }
            return RowLevel_2(string.Empty, description, indexModel, formatArg, isSumaryColumnMarged: true);
        }


        /// <summary>
        /// Wstawia do wiersza tablicy pozycję na zastane 1 wierszu 
        /// np. 
        /// Level_2 = new string[]{"A.III.","Zadłużenie"}; Level_3 = null; Level_4 = null;
        /// Level_2 = new string[]{"A.III.1","A.III.2"}; Level_3 = Null; Level_4 = null
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="description"></param>
        /// <param name="indexModel">model przedstawiający index</param>
        /// <param name="formatarg">Wymuszenie dziedziczenia opcji formatowania względem poprzedniego wiersza</param>
        /// <param name="isSumaryColumnMarged">Informacja, że kolumna wartości ma zostać scalona</param>
        /// <returns></returns>
        public XElement RowLevel_2(string symbol, string description, IndexModelRender indexModel = null, TableColumnFormatOptions formatarg = null, bool isSumaryColumnMarged = false)
        {
            // Wraps the text in a one-element array, so the object[] overload takes it as plain
            // cell text.
            var descList = new List<string>() { description };
            return RowLevel_2(symbol, descList.ToArray(), indexModel, formatarg, isSumaryColumnMarged);
        }
        /// <summary>
        /// Wstawia do wiersza tablicy pozycję na zastane 1 wierszu 
        /// np. 
        /// Level_2 = new string[]{"A.III.","Zadłużenie"}; Level_3 = null; Level_4 = null;
        /// Level_2 = new string[]{"A.III.1","A.III.2"}; Level_3 = Null; Level_4 = null
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="description"></param>
        /// <param name="indexModel">model przedstawiający index</param>
        /// <param name="formatarg">Wymuszenie dziedziczenia opcji formatowania względem poprzedniego wiersza</param>
        /// <param name="isSumaryColumnMarged">Informacja, że kolumna wartości ma zostać scalona</param>
        /// <returns></returns>
        public XElement RowLevel_2(string symbol, object[] description, IndexModelRender indexModel = null, TableColumnFormatOptions formatarg = null, bool isSumaryColumnMarged = false)
        {
            var symbolWidth = SplitTable.ColumnManager.GetSybolWidth();
            // The shared format is made non-bold before any replacement. A passed formatarg then
            // becomes the shared format itself, so later rows are drawn with it and it is the
            // object that later calls change.
            format.IsBold = false;
            if (formatarg != null)
            {
                format = formatarg;
            }
            var descText = string.Empty;
            // Only a single string becomes the cell text. A single non-string element leaves the
            // description cell empty, because the branch below needs more than one element.
            if (description.Length == 1 && description[0] is string)
            {
                descText = description[0].ToString();
            }

            var descriptionWidth = SplitTable.ColumnManager.Level2dDescriptionColumn;
            var xRow = htmlGenerator.CreateRow();
            var xSymbolCell = htmlGenerator.CreateColumn(symbol, format, 0, 0, symbolWidth);
            var xDescriptionCell = htmlGenerator.CreateColumn(descText, format, 0, 3, descriptionWidth);
            // With two or more elements the objects are added as the cell's content after the
            // empty text.
            if (description.Length > 1)
            {
                xDescriptionCell.Add(description);
            }
            AddIndexes(indexModel, xDescriptionCell, xSymbolCell);

            xRow.Add(xSymbolCell);
            xRow.Add(xDescriptionCell);
            // A merged row gets one empty cell spanning ValueColumnCount and
            // WidthForAllValueColumn in place of the per-column value cells, and the symbol is not
            // looked up.
            if (isSumaryColumnMarged)
            {
                var summaryCell = htmlGenerator.CreateColumn(string.Empty, format, 0, SplitTable.ValueColumnCount, ColumnManager.WidthForAllValueColumn);
                xRow.Add(summaryCell);
            }
            else
            {
                AddYearsToRow(xRow, symbol);
            }
            return xRow;
        }

        /// <summary>
        /// Wstawia do wiersza tablicy pozycję na trzecim poziomie, z uwzględnieniem odstępu na drugiej kolumnie.
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="description"></param>
        public XElement RowLevel_3(string symbol, string description, IndexModelRender indexModel = null)
        {
            // Changes the shared format, so the non-bold setting also applies to the rows and "x"
            // cells that follow.
            format.IsBold = false;
            var symbolWidth = SplitTable.ColumnManager.GetSybolWidth();

            var xRow = htmlGenerator.CreateRow();
            var xSymbolCell = htmlGenerator.CreateColumn(symbol, format, 0, 0, symbolWidth);
            // Level 3 indents with a blank left cell and puts the text in the right cell. The
            // numbers passed are 0 for the blank and 2 for the description, where level 4 passes 2
            // and 0.
            WpfDescriptionColumnWidth desclWidth = SplitTable.ColumnManager.Level3SDescription();
            var xclearCell = htmlGenerator.CreateColumn(string.Empty, format, 0, 0, desclWidth.LeftCell);
            var xDescriptionCell = htmlGenerator.CreateColumn(description, format, 0, 2, desclWidth.RightCell);
            AddIndexes(indexModel, xDescriptionCell, xSymbolCell);

            xRow.Add(xSymbolCell);
            xRow.Add(xclearCell);
            xRow.Add(xDescriptionCell);
            AddYearsToRow(xRow, symbol);
            return xRow;
        }
        /// <summary>
        /// Wstawia do wiersza tablicy pozycję na czwartym poziomie, z uwzględnieniem odstępu przed opisem.
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="description"></param>
        public XElement RowLevel_4(string symbol, string description, IndexModelRender indexModel = null)
        {
            format.IsBold = false;
            var xRow = htmlGenerator.CreateRow();
            var xSymbolCell = htmlGenerator.CreateColumn(symbol, format, 0, 0, ColumnManager.GetSybolWidth());
            // The indent width comes from Level4Description, which differs from level 3's
            // Level3SDescription.
            var columns = ColumnManager.Level4Description();
            var xclearCell = htmlGenerator.CreateColumn(string.Empty, format, 0, 2, columns.LeftCell);
            var xDescriptionCell = htmlGenerator.CreateColumn(description, format, 0, 0, columns.RightCell);
            AddIndexes(indexModel, xDescriptionCell, xSymbolCell);

            xRow.Add(xSymbolCell);
            xRow.Add(xclearCell);
            xRow.Add(xDescriptionCell);
            AddYearsToRow(xRow, symbol);
            return xRow;
        }


        /// <summary>
        /// Does nothing when indexModel is null. The numbered index goes in before the upper index,
        /// so the size check below can read the element that AddOrSub just added.
        /// </summary>
        protected void AddIndexes(IndexModelRender indexModel, XElement xDescriptionCell, XElement celSymbol = null)
        {
            if (indexModel != null)
            {
                // A symbol upper index needs a symbol cell; RowLevel_1 passes none, so it is
                // dropped there.
                if (!string.IsNullOrEmpty(indexModel.SymbolIndexUpper) && celSymbol != null)
                {
                    celSymbol.Add(htmlGenerator.CreateUpperIndex(indexModel.SymbolIndexUpper));
                }

                // Zero or a negative number means no numbered index. IndexIdHash goes to the split
                // index manager together with the number.
                if (indexModel.IndexNumber > 0)
                {
                    var sub = SplitIndexManager.AddIndexOrSub(indexModel.IndexNumber, indexModel.IndexIdHash);
                    xDescriptionCell.Add(sub);
                }
                if (!string.IsNullOrEmpty(indexModel.IndexUpper))
                {
                    var up = htmlGenerator.CreateUpperIndex(indexModel.IndexUpper);
                    // Copies the "rozmiar-czcionki" attribute from the cell's last child element,
                    // when it has one, so the upper index takes the size of the fragment it
                    // follows.
                    if (xDescriptionCell.HasElements && System.Xml.Linq.CommonSharedXElementExtensions.HasAttribute(xDescriptionCell.Elements().Last(), "rozmiar-czcionki"))
                    {
                        up.Add(new XAttribute("rozmiar-czcionki", xDescriptionCell.Elements().Last().Attribute("rozmiar-czcionki").Value));
                    }
                    xDescriptionCell.Add(up);
                }
            }
        }


        /// <summary>
        /// Both branches must add the same number of cells, so that rows with and without a
        /// position line up. For example, with both Show flags on and years 2022 to 2025, either
        /// branch adds 3 + 1 + 4 = 8 cells.
        /// </summary>
        public XElement AddYearsToRow(XElement row, string symbol)
        {
            // A symbol with no position, such as the empty symbol of a summary row, falls through
            // to the "x" branch.
            var positionWpf = Document.GetWpfPosition(symbol);
            if (positionWpf.IsNotNull())
            {
                // This local right-aligned format hides the shared field, so value cells do not
                // take over formats left by earlier rows.
                var format = TableColumnFormatOptions.GetColumnAlignRight(true);
                format.FontSize = defaultFont;
                AddExecutionAndForecastCell(row, positionWpf, SplitTable, format);
                AddForecastCellsToRow(row, SplitTable, positionWpf, format);
            }
            else
            {
                // The "x" cells use the shared format field, not the right-aligned one. The loop
                // runs downward but only the count of years matters.
                var celWidth = SplitTable.ColumnManager.GetSingleValueWidth;
                if (SplitTable.ShowWPFExecutionN3_N2)
                {
                    AddEmptyCell(row, celWidth); AddEmptyCell(row, celWidth); AddEmptyCell(row, celWidth);
                }
                if (SplitTable.ShowForecastExecutionN1)
                {
                    AddEmptyCell(row, celWidth);
                }

                for (int year = SplitTable.EndYear; year >= SplitTable.StartYear; year--)
                {
                    AddEmptyCell(row, celWidth);
                }
            }
            return row;
        }

        private void AddEmptyCell(XElement e, double celWidth)
        {
            XElement cellYear = htmlGenerator.CreateColumn("x", format, 0, 0, celWidth);
            e.Add(cellYear);
        }
        /// <summary>
        /// Writes one cell per year in ascending order from StartYear to EndYear. Each cell holds
        /// the first forecast whose Rok equals that year, or empty text when none exists.
        /// </summary>
        private XElement AddForecastCellsToRow(XElement xmlInput, WpfForecastSplitTableModel splitTable, PositionWPF position, TableColumnFormatOptions format)
        {
            var wpfFormat = format;
            var celWidth = splitTable.ColumnManager.GetSingleValueWidth;
            var startYear = splitTable.StartYear;
            var EndYear = splitTable.EndYear;
            for (int year = startYear; year <= EndYear; year++)
            {
                var valuetext = string.Empty;

                if (position != null)
                {
                    var singleYearPosition = position.Forecasts
                        .Where(f => f.Rok == year).FirstOrDefault();

                    if (singleYearPosition != null)
                    {
                        valuetext = singleYearPosition.Value;
                    }
                    else
                    {
                        //handle exception in table for A.9.7. and A.9.7.1 row
                        if (position.Symbol.Equals("9.7"))
                        {//Wyliczyć jako różnicę pozycji 9.6 (Prognoza) i 9.4 Kredyty i pożyczki do spłaty w okresie prognozy
                            // For "9.7" a missing year is computed from other positions as the 9.6
                            // value minus the 9.4 value of that year. For example, 1000 minus 300
                            // gives the text "700". The cell stays empty if either position or
                            // either year entry is missing.
                            var positionKredyty = Document.GetWpfPosition("9.6");
                            var positionPrognoza = Document.GetWpfPosition("9.4");
                            if (positionKredyty.IsNotNull() && positionPrognoza.IsNotNull())
                            {
                                var valueKredyty = positionKredyty.Forecasts.Where(f => f.Rok == year).FirstOrDefault();
                                var valuePrognoza = positionPrognoza.Forecasts.Where(f => f.Rok == year).FirstOrDefault();
                                if (valueKredyty.IsNotNull() && valuePrognoza.IsNotNull())
                                {
                                    var valuek = valueKredyty.Value;
                                    var valuep = valuePrognoza.Value;
                                    valuetext = (valuek.ValueDecimal() - valuep.ValueDecimal()).ToString();
                                }
                            }
                        }
                        else if (position.Symbol.Equals("9.7.1"))
                        {
                            //Wyliczyć jako różnicę pozycji 9.6.1 (Prognoza) i 9.4 Kredyty i pożyczki do spłaty
                            var positionKredyty = Document.GetWpfPosition("9.6.1");
                            // Same rule for "9.7.1", using 9.6.1 minus 9.4.
                            var positionPrognoza = Document.GetWpfPosition("9.4");
                            if (positionKredyty.IsNotNull() && positionPrognoza.IsNotNull())
                            {
                                var valueKredyty = positionKredyty.Forecasts.Where(f => f.Rok == year).FirstOrDefault();
                                var valuePrognoza = positionPrognoza.Forecasts.Where(f => f.Rok == year).FirstOrDefault();
                                if (valueKredyty.IsNotNull() && valuePrognoza.IsNotNull())
                                {
                                    var valuek = valueKredyty.Value;
                                    var valuep = valuePrognoza.Value;
                                    valuetext = (valuek.ValueDecimal() - valuep.ValueDecimal()).ToString();
                                }
                            }
                        }
                    }
                }
                // PositionValueFormater is the four-argument constructor's formatter, else the
                // default one. The last argument marks an execution column as opposed to a
                // forecast column.
                var valueFormated = PositionValueFormater.GetValueText(position.Symbol, valuetext, false);
                // Every year cell shares one width, GetSingleValueWidth, and the right-aligned
                // format built by AddYearsToRow.
                var xValueYear = htmlGenerator.CreateColumn(valueFormated, wpfFormat, 0, 0, celWidth);
                xmlInput.Add(xValueYear);
            }
            return xmlInput;
        }
        /// <summary>
        /// Adds up to four cells, all run through PositionValueFormater. With ShowWPFExecutionN3_N2
        /// on, Execution03, Execution02 and Plan3Quartel01 come first, in that order and marked as
        /// execution values. With ShowForecastExecutionN1 on, ExpectedImplementation01 follows and
        /// is not marked as execution.
        /// </summary>
        private XElement AddExecutionAndForecastCell(XElement row, PositionWPF position, WpfForecastSplitTableModel splitTable, TableColumnFormatOptions format)
        {
            var formatOption = format;
            var celWidth = splitTable.ColumnManager.GetSingleValueWidth;
            if (splitTable.ShowWPFExecutionN3_N2)
            {
                string value = position.IsNotNull() ? position.Execution03.Value : string.Empty;
                var valuetext = PositionValueFormater.GetValueText(position.Symbol, value, true);
                var xvalueYear = htmlGenerator.CreateColumn(valuetext, formatOption, 0, 0, celWidth);
                row.Add(xvalueYear);

                var value2 = position.IsNotNull() ? position.Execution02.Value : string.Empty;
                var value2text = PositionValueFormater.GetValueText(position.Symbol, value2, true);
                var xvalue2year = htmlGenerator.CreateColumn(value2text, formatOption, 0, 0, celWidth);
                row.Add(xvalue2year);

                var value3 = position.IsNotNull() ? position.Plan3Quartel01.Value : string.Empty;
                var value3text = PositionValueFormater.GetValueText(position.Symbol, value3, true);
                var xvalue3year = htmlGenerator.CreateColumn(value3text, formatOption, 0, 0, celWidth);
                row.Add(xvalue3year);
            }

            if (splitTable.ShowForecastExecutionN1)
            {
                var value4 = position.IsNotNull() ? position.ExpectedImplementation01.Value : string.Empty;
                var value4text = PositionValueFormater.GetValueText(position.Symbol, value4, false);
                var xvalue4year = htmlGenerator.CreateColumn(value4text, formatOption, 0, 0, celWidth);
                row.Add(xvalue4year);
            }
            return row;
        }

        /// <summary>
        /// Puts the text in a one-element array so that the object overload treats it as a single
        /// fragment.
        /// </summary>
        public XElement RowSummaryInThis(string description, TableColumnFormatOptions formatText = null)
        {
            var descList = new List<string>() { description };
            return RowSummaryLevel1InThisObjects(descList.ToArray(), formatText);
        }
        /// <summary>
        /// Builds a summary row with a description cell and one empty cell spanning every value
        /// column. The shared format field is neither read nor changed.
        /// </summary>
        public XElement RowSummaryLevel1InThisObjects(object[] description, TableColumnFormatOptions formatText = null)
        {
            var level1_format = formatText;
            if (level1_format == null)
            {
                level1_format = TableColumnFormatOptions.GetColumnAlignLeftBold(true);
            }
            var row = htmlGenerator.CreateRow();
            // The description cell is created with empty text and gets its content afterwards. Its
            // width is GetWidthTextColumn, not the level 1 description width.
            var xDescriptionCell = htmlGenerator.CreateColumn(string.Empty, level1_format, 0, 4, ColumnManager.GetWidthTextColumn);
            // A single string is wrapped by CreateFragment in the row's format. Anything else,
            // even a single non-string object, is added as it is, unlike in RowLevel_2.
            if (description.Length == 1 && description[0] is string)
            {
                xDescriptionCell.Add(htmlGenerator.CreateFragment(description[0].ToString(), level1_format));
            }
            else
            {
                xDescriptionCell.Add(description);
            }
            row.Add(xDescriptionCell);
            var xEmpty = htmlGenerator.CreateColumn(string.Empty, level1_format, 0, SplitTable.ValueColumnCount, ColumnManager.WidthForAllValueColumn);
            row.Add(xEmpty);
            return row;
        }
    }
}
