/*
 * Builds one report table as an XElement through the injected helper, so the same code produces
 * Word markup when the helper is an XmlGeneratorCommonHelper and HTML otherwise. Parts are added
 * in a fixed order: a Word column-width row if needed, a caption row, the header, a column-number
 * row, the body and a closing summary row. The body is either a flat list of paragraph rows, when
 * the configuration does not sum chapters, or a division, chapter and paragraph hierarchy; in both
 * cases a running counter fills the first column. In Word output, cells holding the
 * incomplete-data message are then coloured red.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ModelCommonView;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;


namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.CommonHtmTables
{
    public class SimpleTableGeneratorHTML
    {
        IGeneratorCommonHelper helper;
        public IStatementConfiguration configuration { get; set; }
        /// <summary>
        /// Eight columns: number, division, chapter, paragraph, name, plan, execution and percent.
        /// The header labels, the cells in CreateReportRow, the Word widths and the summary row's
        /// span of 5 plus 3 cells all assume this count.
        /// </summary>
        int reportColumnCount = 8;

        public SimpleTableGeneratorHTML(IGeneratorCommonHelper htmlGenerator1, IStatementConfiguration configuration)
        {
            helper = htmlGenerator1;
            this.configuration = configuration;
        }

        public XElement GetTable(SimpleReportViewModel model)
        {
            this.configuration = this.configuration;
            // Decided once from the helper's type and reused for both the width row and the red
            // marking.
            bool isWord = helper is XmlGeneratorCommonHelper;
            XElement table = helper.CreateWordTable();
            XElement row = helper.CreateRow();

            if (isWord)
            {
                // One width per column, in the same order as the header labels.
                XElement columnsInfoRow = helper.CreateRowWordColumnDivid();
                columnsInfoRow.Add(helper.CreateWordColumnWidth(30.75));
                columnsInfoRow.Add(helper.CreateWordColumnWidth(36.75));
                columnsInfoRow.Add(helper.CreateWordColumnWidth(48d));
                columnsInfoRow.Add(helper.CreateWordColumnWidth(30d));
                columnsInfoRow.Add(helper.CreateWordColumnWidth(168.75));
                columnsInfoRow.Add(helper.CreateWordColumnWidth(80.25));
                columnsInfoRow.Add(helper.CreateWordColumnWidth(73.5));
                columnsInfoRow.Add(helper.CreateWordColumnWidth(36d));
                table.Add(columnsInfoRow);
            }


            // The caption cell spans all columns through its last argument.
            row.Add(helper.CreateColumn("w złotych", TableColumnFormatOptions.GetColumnAlignRight(false), 0, reportColumnCount));

            table.Add(row);
            table.Add(GetTableHeader());
            table.Add(GetTableColumnsNumber());

            // Row numbers start at 1 and rise by one for each body row of any level. The counter
            // is passed by reference so AddSimpleRows continues the same count.
            int count = 1;
            if (IsSimpleRowWithoutSummary())
            {
                // Sorted by division, then chapter, then paragraph, because the calculation
                // service leaves rows in input order.
                var sortList = model.ReportRows.OrderBy(a => a.Division).ThenBy(a => a.Chapter).ThenBy(a => a.Paragraph).ToList();
                var rows = AddSimpleRows(sortList.ToList<ISimpleRowItemModel>(), ref count);

                table.Add(rows);
            }
            else
            {
                // The display manager supplies per-level column options, which decide which code
                // cells a division, chapter or paragraph row shows.
                SummaryDivisionChapterRowColumnDisplayManager rowOptions = new SummaryDivisionChapterRowColumnDisplayManager(this.configuration);
                foreach (var division in model.Divisions.OrderBy(a => a.Division))
                {
                    
                    // Numbering runs through all levels: a division row takes 1, its first chapter
                    // 2, that chapter's two paragraphs 3 and 4, and the next chapter 5.
                    XElement divisionRow = CreateReportRow(division, count, rowOptions.DivisionGroupSettings);
                    table.Add(divisionRow);
                    count++;

                    foreach (var chapter in division.Chapters.OrderBy(a => a.Chapter))
                    {

                        if(configuration.SumChapter)
                        {
                            XElement chapterRow = CreateReportRow(chapter, count, rowOptions.ChapterGroupSettings);
                            table.Add(chapterRow);
                            count++;
                        }
                        
                        foreach (var paragraph in chapter.Paragraphs.OrderBy(p=>p.Paragraph))
                        {
                            XElement paragraphRow = CreateReportRow(paragraph, count, rowOptions.ParagraphGroupSettings);
                            table.Add(paragraphRow);
                            count++;
                        }
                    }
                }
            }


            if (isWord)
            {
               
                // Matches elements whose local name is fragment and whose text contains the exact
                // message that the calculation service sets for a missing chapter unit. Comparing
                // LocalName ignores the namespace.
                var redStyleRow=table.Descendants().Where(x => x.Name.LocalName == "fragment" && x.Value.Contains("Niekompletne dane! Ponownie wygeneruj plik z programu Bestia i zaimportuj do dodatku.")).ToList();
                                                
                                redStyleRow.ForEach(x =>
                                {
                                    // An existing kolor attribute is kept, so only cells without a
                                    // colour get the red one.
                                    if (!Utils.XmlHelper.HasAttribute(x, "kolor"))
                                         x.Add(new XAttribute("kolor", "#FF0000"));
                                });
            }

            table.Add(GetSummaryRow(model.ReportSummary));

            return table;
        }

        /// <summary>
        /// Builds flat rows with every code column shown. The caller's counter advances once per
        /// row, so numbering continues after the call.
        /// </summary>
        List<XElement> AddSimpleRows(List<ISimpleRowItemModel> modelItems, ref int count)
        {

            var displayColumnOptions = new DisplayUnitTextViewModel() { ShowChapter = true, ShowDivision = true, ShowParagraph = true };

            var hprLIst = new List<XElement>();

            foreach (var item in modelItems)
            {
               
                var htmlRow = CreateReportRow(item, count, displayColumnOptions);

                hprLIst.Add(htmlRow);
                count++;
            }
            return hprLIst;
        }

        private bool IsSimpleRowWithoutSummary()
        {
            return !configuration.SumChapter;
        }

        /// <summary>
        /// Produces one row of eight cells in header order. A code column switched off in the
        /// options is left as an empty cell rather than dropped, which keeps the columns aligned.
        /// </summary>
        XElement CreateReportRow(ISimpleRowItemModel item, int count, DisplayUnitTextViewModel displayColOptions)
        {
            string division = item.Division;
            if (!displayColOptions.ShowDivision)
                division = string.Empty;

            string chapter = item.Chapter;
            if (!displayColOptions.ShowChapter)
                chapter = string.Empty;

            string pargraph = item.Paragraph;
            if (!displayColOptions.ShowParagraph)
                pargraph = string.Empty;



            XElement row = helper.CreateRow();
            var textColumnOptions = new TableColumnFormatOptions();
            var textCentrColumnOptions = TableColumnFormatOptions.GetColumnCenter(true);
            var numberColumnOptions = TableColumnFormatOptions.GetColumnAlignRight(true);

            XElement numberColumn = helper.CreateColumn(count.ToString(), textCentrColumnOptions, 0, 0);
            XElement divisionColumn = helper.CreateColumn(division, textCentrColumnOptions, 0, 0);
            XElement chapterColumn = helper.CreateColumn(chapter, textCentrColumnOptions, 0, 0); ;
            XElement paragraphColumn = helper.CreateColumn(pargraph, textCentrColumnOptions, 0, 0); ;
            // The name comes from the item's GetText, so each row type decides which text it
            // shows.
            XElement textColumn = helper.CreateColumn(item.GetText, textColumnOptions, 0, 0);


           
            XElement planColumn = helper.CreateColumn(item.PlanValue.ValueToDoublePrecision(), numberColumnOptions, 0, 0);
            XElement executionAmountColumn = helper.CreateColumn(item.ExecutionValue.ValueToDoublePrecision(), numberColumnOptions, 0, 0);
            // Percent formatting depends on the configuration, and this cell is centred, unlike
            // the right-aligned amounts.
            string percent= item.ExecutionPercent.ValuePercentiageFormat(configuration);
            XElement executionPercentColumn = helper.CreateColumn(percent, textCentrColumnOptions, 0, 0);

            row.Add(numberColumn);
            row.Add(divisionColumn);
            row.Add(chapterColumn);
            row.Add(paragraphColumn);
            row.Add(textColumn);
            row.Add(planColumn);
            row.Add(executionAmountColumn);
            row.Add(executionPercentColumn);

            return row;
        }

        /// <summary>
        /// Builds the bold totals row. Its label cell spans the first five columns, so plan,
        /// execution and percent fall under the last three headers.
        /// </summary>
        XElement GetSummaryRow(SimpleTableSummary model)
        {

            var columnSpanCount = 5;
            var summaryOptions = new TableColumnFormatOptions()
            {
                CellTextAligment = CellTextAligment.Right,
                IsBold = true
            };

            var summaryCentrOptions = new TableColumnFormatOptions()
            {
                CellTextAligment = CellTextAligment.Center,
                IsBold = true
            };

            XElement summaryRow = helper.CreateRow();
            XElement textColumn = helper.CreateColumn(model.SummaryText, summaryOptions, 0, columnSpanCount);
            XElement planColumn = helper.CreateColumn(model.PlanValueP.ValueToDoublePrecision(), summaryOptions, 0, 0);
            XElement executionAmountColumn = helper.CreateColumn(model.ExecutionValueW.ValueToDoublePrecision(), summaryOptions, 0, 0);

            var percentValue=model.ExecutionPercent.ValuePercentiageFormat(configuration);
            XElement executionPercentColumn = helper.CreateColumn(percentValue, summaryCentrOptions, 0, 0);

            summaryRow.Add(textColumn);
            summaryRow.Add(planColumn);
            summaryRow.Add(executionAmountColumn);
            summaryRow.Add(executionPercentColumn);

            return summaryRow;
        }

        /// <summary>
        /// Header labels in the same order as the cells built by CreateReportRow; changing one
        /// requires changing the other.
        /// </summary>
        XElement GetTableHeader()
        {
            var tableHeaderOptions = new TableColumnFormatOptions();
            tableHeaderOptions.CellTextAligment = CellTextAligment.Center;
            tableHeaderOptions.IsBold = true;

            string[] tableHeaderArrayText = new string[] { "Lp.", "Dział", "Rozdział", "§", "Nazwa", "plan", "wykonanie", "% wyk." };

            XElement row = helper.CreateRow();


            foreach (var item in tableHeaderArrayText)
            {
                var column = helper.CreateColumn(item, tableHeaderOptions, 0, 0);
                row.Add(column);
            }

            return row;
        }


        /// <summary>
        /// Delegates the column-number row to the helper, using the same column count as the
        /// header.
        /// </summary>
        XElement GetTableColumnsNumber()
        {
            return helper.GetColumsNumbers(reportColumnCount);

        }
    }
}
