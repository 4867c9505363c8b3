/*
 * Builds the table elements of a capital-expenditure report through an injected
 * IGeneratorCommonHelper, so the same row and column logic produces whatever markup that helper
 * writes. GetTableStructure is called first to create the table with its header row and a
 * column-numbering row. The caller then appends body rows made by AddRow and ends with one row
 * from AddRowSummary. Every method takes the same show-paragraph choice, which switches the table
 * between five and four columns. Rows line up with the header only when that choice is the same
 * for all calls.
 */
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.ReportsBudged.Service.CapitalExpenditure
{
    public class CaptialExpendituresBaseGenerator
    {
        /// <summary>
        /// Supplies the table, row and cell elements; the concrete helper passed to the constructor
        /// decides the markup they are written in.
        /// </summary>
        private readonly IGeneratorCommonHelper helper;
        protected int columnsInTable = 5;

        public CaptialExpendituresBaseGenerator(IGeneratorCommonHelper generator)
        {
            this.helper = generator;
        }

        /// <summary>
        /// Builds one body row whose cells follow the header order: division, chapter, optional
        /// paragraph, description, value. Alignment is fixed per column (centred codes, left
        /// description, right value), so the CellTextAligment a caller puts in GroupFormat has no
        /// effect here. Only IsBold and Borders are taken from GroupFormat, and they apply to every
        /// cell of the row.
        /// </summary>
        public XElement AddRow(CapitalExpenditureRecordArgs recordValues)
        {
            XElement row = helper.CreateRow();

            var centerGroupFormat = new TableColumnFormatOptions()
            {
                CellTextAligment = CellTextAligment.Center,
                IsBold = recordValues.GroupFormat.IsBold,
                Borders = recordValues.GroupFormat.Borders
            };
            var leftGroupFormat = new TableColumnFormatOptions()
            {
                CellTextAligment = CellTextAligment.Left,
                IsBold = recordValues.GroupFormat.IsBold,
                Borders = recordValues.GroupFormat.Borders
            };
            var rightGroupFormat = new TableColumnFormatOptions()
            {
                CellTextAligment = CellTextAligment.Right,
                IsBold = recordValues.GroupFormat.IsBold,
                Borders = recordValues.GroupFormat.Borders
            };

            XElement dActivity = helper.CreateColumn(recordValues.Division, centerGroupFormat);
            XElement dsLiabilitie = helper.CreateColumn(recordValues.Chapter, centerGroupFormat);
            XElement dsLiabilities = helper.CreateColumn(recordValues.Paragraph, centerGroupFormat);
            XElement sdEvaluation = helper.CreateColumn(recordValues.Description, leftGroupFormat);
            XElement dGeneralValue = helper.CreateColumn(recordValues.GeneralValue, rightGroupFormat);

            row.Add(dActivity);
            row.Add(dsLiabilitie);

            // The paragraph cell is added only when the header has a paragraph column, which keeps
            // the row at five or four cells to match GetTableStructure.
            if (recordValues.ShowParagraph)
            {
                row.Add(dsLiabilities);
            }

            row.Add(sdEvaluation);
            row.Add(dGeneralValue);
            return row;
        }

        /// <summary>
        /// Builds the closing row with three cells: a merged label cell, the description and the
        /// value. The label cell always uses the centred bold format and ignores GroupFormat.
        /// </summary>
        public XElement AddRowSummary(CapitalExpenditureRecordArgs recordValues)
        {
            var leftGroupFormat = new TableColumnFormatOptions
            {
                CellTextAligment = CellTextAligment.Left,
                IsBold = recordValues.GroupFormat.IsBold,
                Borders = recordValues.GroupFormat.Borders
            };
            var rightGroupFormat = new TableColumnFormatOptions
            {
                CellTextAligment = CellTextAligment.Right,
                IsBold = recordValues.GroupFormat.IsBold,
                Borders = recordValues.GroupFormat.Borders
            };

            // The label spans all the code columns so the row still matches the header width: with
            // the paragraph shown, 3 + 1 + 1 = 5 columns; without it, 2 + 1 + 1 = 4.
            var colspan = recordValues.ShowParagraph ? 3 : 2; 
            XElement row = helper.CreateRow();
            XElement dActivity = helper.CreateColumn(recordValues.Division, TableColumnFormatOptions.GetColumnCenterBold(), colSpan: colspan);
            XElement sdEvaluation = helper.CreateColumn(recordValues.Description, leftGroupFormat);
            XElement dGeneralValue = helper.CreateColumn(recordValues.GeneralValue, rightGroupFormat);

            row.Add(dActivity);
            row.Add(sdEvaluation);
            row.Add(dGeneralValue);
            return row;
        }

        /// <summary>
        /// Adds the header row and then the column-numbering row, so body rows appended later by
        /// the caller come below both.
        /// </summary>
        public XElement GetTableStructure(bool showParagraph)
        {
            XElement table = helper.CreateTable();
            XElement headerRow = helper.CreateRow();
            table.Add(headerRow);
            XElement hdActivity = helper.CreateColumn("Dział", TableColumnFormatOptions.GetColumnCenter());
            headerRow.Add(hdActivity);
            XElement hdsLibiltie = helper.CreateColumn("Rozdział", TableColumnFormatOptions.GetColumnCenter());
            headerRow.Add(hdsLibiltie);

            if (showParagraph)
            {
                XElement hdsLiabilities = helper.CreateColumn("§", TableColumnFormatOptions.GetColumnCenter());
                headerRow.Add(hdsLiabilities);
            }

            XElement hdEvaluation = helper.CreateColumn("Wyszczególnienie", TableColumnFormatOptions.GetColumnCenter());
            headerRow.Add(hdEvaluation);
            XElement headerColGeneralValue = helper.CreateColumn("Wartość", TableColumnFormatOptions.GetColumnCenter());
            headerRow.Add(headerColGeneralValue);

            // Must equal the number of header cells added above, so the numbering row has one
            // number per column.
            var columnsCount = showParagraph ? 5 : 4; 

            XElement colsNumberRow = helper.GetColumsNumbers(columnsCount);
            table.Add(colsNumberRow);

            return table;
        }
    }
}
