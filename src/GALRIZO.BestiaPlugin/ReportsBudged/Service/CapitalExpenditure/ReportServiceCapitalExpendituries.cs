/*
 * Turns a list of budget positions into a capital-expenditure table, in HTML or in the VELVENEX
 * XML form, by walking the positions grouped by division, then chapter, then paragraph when that
 * column is shown. Each entry point first stores a CaptialExpendituresBaseGenerator built with the
 * matching helper in reportGeneratorXmlHtml and then calls DrawReport, which depends on that field
 * being set. DrawReport writes a subtotal row for each group ahead of its members, then one row
 * per position, and finally a grand-total row. The Prepare methods only fill
 * CapitalExpenditureRecordArgs, which the shared generator turns into rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using ClassificationUnitItem = GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage.ClassificationUnitItem;

namespace GALRIZO.BestiaPlugin.ReportsBudged.Service.CapitalExpenditure
{
    public class ReportServiceCapitalExpendituries : IWizardReportServiceGenerator
    {
        /// <summary>
        /// Stored as given; every report built by this instance reads the same list.
        /// </summary>
        private List<BudgedPosition> positions;
        /// <summary>
        /// Replaced on each report call, so the most recent entry point decides the markup of the
        /// rows DrawReport adds.
        /// </summary>
        public CaptialExpendituresBaseGenerator reportGeneratorXmlHtml;


        public ReportServiceCapitalExpendituries(List<BudgedPosition> positions)
        {
            this.positions = positions;
        }

        /// <summary>
        /// Wraps the HTML table in a container that carries the report title.
        /// </summary>
        public XElement GetReportWithTitle(IGenerateReportFormOptionsExpense settings)
        {
            return HtmlGeneratorCommonHelper.WrapTableReportInContainerWithReportTitle(GetHtmlReport(settings), "Wydatki inwestycyjne");
        }

        private XElement GetHtmlReport(IGenerateReportFormOptionsExpense settings)
        {
            reportGeneratorXmlHtml = new CaptialExpendituresBaseGenerator(new HtmlGeneratorCommonHelper());
            return DrawReport(positions, settings.ShowParagraphColumn);
        }

        /// <summary>
        /// Accepts only settings that implement IGenerateReportFormOptionsExpense. Any other
        /// object, or null, raises an ArgumentException before any table is built.
        /// </summary>
        public XElement GetReportVELVENEXXml(object settingsData)
        {
            IGenerateReportFormOptionsExpense setingsMonculous = (settingsData as IGenerateReportFormOptionsExpense);
            if (setingsMonculous == null)
            {
                throw new ArgumentException("Nie przekazano prawidłowej konfiguracji do raportu wydatki inwerstycyjne");
            }

            reportGeneratorXmlHtml = new CaptialExpendituresBaseGenerator(new XmlGeneratorCommonHelper());
            return DrawReport(positions, setingsMonculous.ShowParagraphColumn);
        }

        public object GetWizardHtmlReport(object options)
        {
            IGenerateReportFormOptionsExpense settings = (options as IGenerateReportFormOptionsExpense);
            return GetHtmlReport(settings);
        }

        public object GetWizardVELVENEXReport(object options)
        {
            return GetReportVELVENEXXml(options);
        }

        /// <summary>
        /// Always portrait.
        /// </summary>
        public bool IsLandscape()
        {
            return false;
        }

        /// <summary>
        /// The requested paragraph choice is passed to ServiceReportDataHelper together with the
        /// positions, and its answer fixes the column layout for the whole table. Groups are formed
        /// by the unit objects' equality and sorted by Symbol, while positions inside a group keep
        /// their list order. Example: positions of 100 and 30 in chapter A and 20 in chapter B of
        /// one division give a division row of 150, chapter rows of 130 and 20, the three position
        /// rows, and a total of 150 if no other division is present.
        /// </summary>
        private XElement DrawReport(List<BudgedPosition> positions, bool showParagraph)
        {
            showParagraph = ServiceReportDataHelper.This.IsParagraphColumnShouldBeVisible(positions, showParagraph);

            XElement table = reportGeneratorXmlHtml.GetTableStructure(showParagraph);
            foreach (var itemDivision in positions.GroupBy(a => a.DivisionUnit).OrderBy(a => a.Key.Symbol))
            {
                // Division rows fill only the division, description and value cells and are bold.
                // The left alignment set here is ignored because AddRow aligns each column itself.
                CapitalExpenditureRecordArgs divRowArgs = new CapitalExpenditureRecordArgs();
                divRowArgs.Division = itemDivision.Key.Symbol;
                divRowArgs.GeneralValue = XmlHelper.ValueToDoublePrecision(itemDivision.Sum(pos => pos.Value));
                divRowArgs.Description = itemDivision.Key.Text;
                divRowArgs.ShowParagraph = showParagraph;
                divRowArgs.GroupFormat.CellTextAligment = CellTextAligment.Left;
                divRowArgs.GroupFormat.IsBold = true;
                XElement divrow = reportGeneratorXmlHtml.AddRow(divRowArgs);
                table.Add(divrow);
                foreach (var itemChapter in itemDivision.GroupBy(a => a.ChapterUnit).OrderBy(a => a.Key.Symbol))
                {
                    var chapterUnit = itemChapter.Key;
                    string valueOfChapterRow = XmlHelper.ValueToDoublePrecision(itemChapter.Sum(pos => pos.Value));
                    CapitalExpenditureRecordArgs chapterRowArgs = PrepareChapterRowData(showParagraph, chapterUnit, valueOfChapterRow);
                    XElement chapterRow = reportGeneratorXmlHtml.AddRow(chapterRowArgs);
                    table.Add(chapterRow);

                    // With the paragraph column shown, positions are nested under a paragraph
                    // subtotal row; otherwise they follow the chapter row directly.
                    if (showParagraph)
                    {
                        // Positions without a paragraph unit form one group with a null key. That
                        // group is ordered as an empty symbol, so it sorts before the named
                        // paragraphs.
                        foreach (var parItem in itemChapter.GroupBy(a => a.ParagraphUnit).OrderBy(a => a.Key.IsNotNull() ? a.Key.Symbol : string.Empty))
                        {
                            string sumOfPchapter = XmlHelper.ValueToDoublePrecision(parItem.Sum(pos => pos.Value));
                            XElement paragraphRow = PrepareParagraphRowData(showParagraph, parItem, sumOfPchapter);
                            table.Add(paragraphRow);
                            foreach (var task in parItem)
                            {
                                CapitalExpenditureRecordArgs taskRowArgs = PrepareTaskRowData(showParagraph, task);
                                XElement taskRow = reportGeneratorXmlHtml.AddRow(taskRowArgs);
                                table.Add(taskRow);
                            }
                        }
                    }
                    else
                    {
                        foreach (BudgedPosition positonItem in itemChapter)
                        {
                            CapitalExpenditureRecordArgs taskRowArgs = PrepareTaskRowData(showParagraph, positonItem);
                            XElement taskRow = reportGeneratorXmlHtml.AddRow(taskRowArgs);
                            table.Add(taskRow);
                        }
                    }

                }
            }

            // The grand total is computed again from the raw values of every position, not from
            // the formatted division strings.
            var summaryRowArgs = PrepareSummaryRowData(showParagraph, positions);
            XElement summaryRow = reportGeneratorXmlHtml.AddRowSummary(summaryRowArgs);
            table.Add(summaryRow);

            return table;
        }

        private CapitalExpenditureRecordArgs PrepareSummaryRowData(bool showParagraph, List<BudgedPosition> positions)
        {
            // The nested GroupFormat initializer sets IsBold on the format object the args already
            // hold instead of creating a new one. The label goes in the division field, which
            // AddRowSummary places in the merged first cell; no description is set.
            CapitalExpenditureRecordArgs summaryRowArgs = new CapitalExpenditureRecordArgs
            {
                Division = "Razem",
                GeneralValue = XmlHelper.ValueToDoublePrecision(positions.Sum(pos => pos.Value)),
                GroupFormat = { IsBold = true },
                ShowParagraph = showParagraph
            };
            return summaryRowArgs;
        }

        private CapitalExpenditureRecordArgs PrepareChapterRowData(bool showParagraph, ClassificationUnitItem unitImtem,
            string valueOfChapterRow)
        {
            CapitalExpenditureRecordArgs chapterRowArgs = new CapitalExpenditureRecordArgs
            {
                Chapter = unitImtem.Symbol,
                GeneralValue = valueOfChapterRow,
                Description = unitImtem.Text,
                GroupFormat =
                {
                    CellTextAligment = CellTextAligment.Left,
                    IsBold = false,
                },
                ShowParagraph = showParagraph
            };
            return chapterRowArgs;
        }

        /// <summary>
        /// Unlike the other Prepare methods, this one returns the finished row. The code comes from
        /// the first position's ParagraphP4, not from the group key, and First always finds a
        /// member because LINQ groups are never empty. A missing paragraph unit gives an empty
        /// description.
        /// </summary>
        private XElement PrepareParagraphRowData(bool showParagraph, IGrouping<ClassificationUnitItem, BudgedPosition> parItem,
            string sumOfPchapter)
        {
            var paragrapthValue = parItem.First();
            CapitalExpenditureRecordArgs paragrapthRowArgs = new CapitalExpenditureRecordArgs
            {
                Paragraph = paragrapthValue.ParagraphP4,
                Description = paragrapthValue.ParagraphUnit.IsNotNull() ? paragrapthValue.ParagraphUnit.Text : string.Empty,
                GeneralValue = sumOfPchapter,
                GroupFormat =
                {
                    CellTextAligment = CellTextAligment.Left,
                    IsBold = false,
                },
                ShowParagraph = showParagraph
            };

            XElement paragraphRow = reportGeneratorXmlHtml.AddRow(paragrapthRowArgs);
            return paragraphRow;
        }

        /// <summary>
        /// Position rows fill only the task name and that position's own value; no division,
        /// chapter or paragraph code is set. The right alignment set here does not change AddRow's
        /// fixed column alignment.
        /// </summary>
        private CapitalExpenditureRecordArgs PrepareTaskRowData(bool showParagraph, BudgedPosition positonItem)
        {
            CapitalExpenditureRecordArgs taskRowArgs = new CapitalExpenditureRecordArgs
            {
                Description = positonItem.TaskName,
                GeneralValue = XmlHelper.ValueToDoublePrecision(positonItem.Value),
                GroupFormat =
                {
                    CellTextAligment = CellTextAligment.Right, IsBold = false,
                },
                ShowParagraph = showParagraph
            };
            return taskRowArgs;
        }
    }
}
