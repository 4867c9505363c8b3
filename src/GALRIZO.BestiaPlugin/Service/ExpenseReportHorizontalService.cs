/*
 * Builds the horizontal expense report from a list of budget positions, either as HTML or as
 * editor XML fragments. The two wizard entry points first put the matching generator into
 * htmlHelper. They then build either one table for all positions or a title and a table for each
 * chosen task kind. Each table is a column header, then body rows from DrawReport walking a
 * division, chapter and position tree, then a closing summary row summed over the same positions.
 * The generation methods are public but render with whatever htmlHelper holds, so calling them
 * directly uses the last generator set, which is the HTML one after construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Model.ExpenseModel;
using GALRIZO.BestiaPlugin.Service.ExpenseReports;
using GALRIZO.BestiaPlugin.Service.ExpenseReports.XMLGenerator;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.Service
{
    public class ExpenseReportHorizontalService : ExpenseReports.ExpenseReportBase, IWizardReportServiceGenerator

    {
        /// <summary>
        /// GetHtmlReportForOptions sets the HTML generator and GetReportVELVENEX the editor XML
        /// generator, so each call renders in its own format whatever came before it.
        /// </summary>
        private ExpenseGenHorizontalBase htmlHelper = new ExpenseHtmlGenHorizontal()
            ;
        private readonly HtmlHelperBase baseHelper = new HtmlHelperBase();


        /// <summary>
        /// Stores the positions on BudgedPositions; the report methods later filter and enumerate
        /// this list directly.
        /// </summary>
        public ExpenseReportHorizontalService(List<BudgedPosition> budgedPositions)
        {
            BudgedPositions = budgedPositions;
        }

        public object GetWizardHtmlReport(object options)
        {
            // A null or wrong options type becomes null here, and GetHtmlReportForOptions then
            // throws NullReferenceException instead of the ArgumentException that GetReportVELVENEX
            // raises.
            var option  = options as IGenerateReportFormOptionsExpense; 
            return this.GetHtmlReportForOptions(option);
        }

         

        /// <summary>
        /// Returns the list from GetReportVELVENEX typed as object, so an options object of the
        /// wrong type surfaces as an ArgumentException.
        /// </summary>
        public object GetWizardVELVENEXReport(object options)
        {
            return GetReportVELVENEX(options);
        }

        /// <summary>
        /// Always true: this report is laid out landscape whatever the options are.
        /// </summary>
        public bool IsLandscape()
        {
            return true; 
        }

        /// <summary>
        /// Wraps the report in a div that starts with a centred bold title and a line break; in
        /// grouped mode the content is already a div holding the per-kind titles and tables.
        /// </summary>
        public XElement GetHtmlReportWithTableTitle(IGenerateReportFormOptionsExpense reportOptions, string reportName)
        {
            var content = GetHtmlReportForOptions(reportOptions);
            return HtmlGeneratorCommonHelper.WrapTableReportInContainerWithReportTitle(content, reportName);
        }

        /// <summary>
        /// Builds the HTML report. In grouped mode the per-kind title and table pairs are collected
        /// under one div so that a single element is returned; otherwise the single all-positions
        /// table is returned as it is.
        /// </summary>
        public XElement GetHtmlReportForOptions(IGenerateReportFormOptionsExpense reportOptions)
        {
            htmlHelper = new ExpenseHtmlGenHorizontal();

            // Grouped mode leaves out positions whose BudgedKind is not in ChoosenTaskKind, and an
            // empty ChoosenTaskKind list gives an empty div.
            if (reportOptions.GroupByTaskKindAndParagraphGroupType)
            {
                var divRoot = new XElement("div");
                var taskReports = GenerateReportForSelecetdBudgedKind(reportOptions.ChoosenTaskKind,
                    reportOptions.ShowParagraphColumn);
                divRoot.Add(taskReports);
                return divRoot;
            }
            else
            {
                var xml = GenerateReportForAllBudgedKind(reportOptions.ShowParagraphColumn);
                return xml;
            }
        }

       

        /// <summary>
        /// Builds the report as editor XML. Grouped mode returns title and table elements
        /// alternately, for example four elements for two kinds, and ungrouped mode returns a list
        /// holding one table.
        /// </summary>
        public List<XElement> GetReportVELVENEX(object options)
        {
            var fragments = new List<XElement>();
            // Only the first position's BudgetYear is read; with a null or empty list the
            // generator gets the current calendar year.
            htmlHelper = new ExpenseEAPxmlGenHorizontal()
            {
                BudgetYear = this.BudgedPositions.IsNotNull() && this.BudgedPositions.Count > 0
                    ? this.BudgedPositions.First().BudgetYear
                    : DateTime.Now.Year
            };
            var reportOptions = options as IGenerateReportFormOptionsExpense;
            // The generator has already been replaced at this point, so even when this throws,
            // later direct calls to the generation methods render editor XML.
            if (reportOptions == null)
            {
                throw new ArgumentException("Przekazano nieodpowiedni typ konfiguracji dla raportu wydatków");
            }


            //budowanie tabelki
            if (reportOptions.GroupByTaskKindAndParagraphGroupType)
            {
               
                var taskReports = GenerateReportForSelecetdBudgedKind(reportOptions.ChoosenTaskKind,
                    reportOptions.ShowParagraphColumn);
               
                
                fragments.AddRange(taskReports);
            }
            else
            {
              var fragment=  this.GenerateReportForAllBudgedKind(reportOptions.ShowParagraphColumn);
              fragments.Add(fragment); 
            }

            return fragments; 

        }



        public  XElement GenerateReportForAllBudgedKind(bool showParagraphColumn)
        {
            // A requested paragraph column is kept only if CanShowParagraphColumn agrees for these
            // positions; a false request is never turned on.
            if (showParagraphColumn)
            {
                showParagraphColumn = paragraphVisibleService.CanShowParagraphColumn(this.BudgedPositions); 
            }

            var table = htmlHelper.GetExpenseTableWithColumnHeader(showParagraphColumn);

            // When no position has a ParagraphP4, the first descendant of the table with local
            // name fragment and id paragrafcolumntext gets the text Grupa, which relabels that
            // column. This also happens for an empty position list, and nothing changes if the
            // table has no such element.
            if (!BudgedPositions.Where(x=>x.ParagraphP4.IsNotNullOrEmpty()).Any())
            {
                var cel = table
                    .Descendants()
                    .Where(x => x.Name.LocalName == "fragment" && x.HasAttributes && x.Attribute("id").IsNotNull() && x.Attribute("id").Value == "paragrafcolumntext")
                    .FirstOrDefault();
                if (cel.IsNotNull())
                {
                    cel.Value = "Grupa";
                }
            }
            var rows = DrawReport(BudgedPositions, showParagraphColumn);

            table.Add(rows);
            // The summary row sums every position in BudgedPositions, including positions that
            // DrawReport gives no row of their own.
            var chapterSummaryItem = new ExpenseUnitColumnSum();
            chapterSummaryItem.RecalculateRecordSummary(BudgedPositions);
            var mergedTableSummary = htmlHelper.GetTableSummary(chapterSummaryItem, showParagraphColumn);
            table.Add(mergedTableSummary);
            return table;
        }


        /// <summary>
        /// For each kind, in the given order, adds a title element holding the kind's description
        /// in upper case, followed by that kind's table.
        /// </summary>
        public List<XElement> GenerateReportForSelecetdBudgedKind(List<TaskKind> selectedBudgedTypes,
            bool showParagrafColumn)
        {
            List<XElement> xmlReport = new List<XElement>();
            foreach (var budgedKind in selectedBudgedTypes)
            {
                var title = htmlHelper.AddTableReportTitle(budgedKind.GetDescription().ToUpper());
                xmlReport.Add(title);
                var contnetForTaskKind = GenerateReportForBudgedKind(budgedKind, showParagrafColumn);
                xmlReport.Add(contnetForTaskKind);
            }

            return xmlReport;
        }


        /// <summary>
        /// Runs the same steps as GenerateReportForAllBudgedKind on one kind's positions. The
        /// paragraph column check and the relabel run per kind, so tables of different kinds can
        /// differ in their columns.
        /// </summary>
        public XElement GenerateReportForBudgedKind(TaskKind budgedKind, bool showParagraphColumn)
        {
            // positions is a lazy filter, evaluated again over BudgedPositions by the column
            // check, the relabel test, DrawReport and the summary.
            var positions = GetPositionsForBudgedKind(budgedKind);
            if (showParagraphColumn)
            {
                showParagraphColumn = paragraphVisibleService.CanShowParagraphColumn(positions); 
            }

            var table = htmlHelper.GetExpenseTableWithColumnHeader(showParagraphColumn);

            if (!positions.Where(x => x.ParagraphP4.IsNotNullOrEmpty()).Any())
            {
                var cel = table
                    .Descendants()
                    .Where(x => x.Name.LocalName == "fragment" && x.HasAttributes && x.Attribute("id").IsNotNull() && x.Attribute("id").Value == "paragrafcolumntext")
                    .FirstOrDefault();
                if (cel.IsNotNull())
                {
                    cel.Value = "Grupa";
                }
            }
            var rows = DrawReport(positions, showParagraphColumn);
            table.Add(rows);

            var chapterSummaryItem = new ExpenseUnitColumnSum();
            chapterSummaryItem.RecalculateRecordSummary(positions);

            var mergedTableSummary = htmlHelper.GetTableSummary(chapterSummaryItem, showParagraphColumn);
            table.Add(mergedTableSummary);
            return table;
        }

        private IEnumerable<BudgedPosition> GetPositionsForBudgedKind(TaskKind budgedKind)
        {
            return BudgedPositions.Where(a => a.BudgedKind == budgedKind);
        }

      


        /// <summary>
        /// Renderuje ciało tabeli raportu. Raport jest renderowany na poszczególnych następujących po sobie wierszach.
        /// Bez nagłowków. 
        /// </summary>
        /// <param name="positions"></param>
        /// <returns></returns>
        private IEnumerable<XElement> DrawReport(IEnumerable<BudgedPosition> positions, bool showParagraph)
        {
            // Rows come out in tree order: each division row, then for each chapter its row
            // followed by its position rows when showParagraph is set. For example, one division
            // with two chapters of two positions each gives 1 + 2 × (1 + 2) = 7 rows, or 3 rows
            // without the paragraph column.
            var rows = new List<XElement>();

            // A single position without a ChapterUnit stops the whole report before any row is
            // built; the exception message says chapter numbers are required for the grouping.
            var positionsWithoutChapter =
                positions.Where(a => a.ChapterUnit == null).FirstOrDefault();
            
            if (positionsWithoutChapter.IsNotNull())
            {
                var task = positionsWithoutChapter.ChapterUnit?.Symbol;
                throw new Exception(
                    $"Podczas generowania raportu znaleziono pozycje niezawierające numerów rozdziałów. Numery rozdziałów są niezbędne do wykonania grupowania w tym raporcie. Sprawdź dział {task}");
            }




            // BudgedUnitsTree enumerates divisions. Each division exposes Unit and Positions and
            // enumerates its chapters, which in turn enumerate their positions.
            var unitTree = new BudgedUnitsTree(positions);
           
            if (unitTree.IsNotNull())
            {
                foreach (var division in unitTree)
                {
                    try
                    {
                        
                        var divisionSummAsExpenseUnit = new ExpenseUnitColumnSum();
                        // Division and chapter rows carry the sums of all their positions,
                        // computed before their child rows are added.
                        divisionSummAsExpenseUnit.RecalculateRecordSummary(division.Positions);

                        //add division row
                        var divisionHtmlRow = htmlHelper.UnitHtmlRow(division.Unit, division.Unit.Symbol,
                            divisionSummAsExpenseUnit, showParagraph);
                        rows.Add(divisionHtmlRow);
                         
                        foreach (var chapter in division)
                        {
                            try
                            {
                                var chapterSummAsExpenseUnit = new ExpenseUnitColumnSum();
                                chapterSummAsExpenseUnit.RecalculateRecordSummary(chapter);

                                var chapterHtmlRow = htmlHelper.UnitHtmlRow(chapter.Unit, chapter.Unit.Symbol,
                                    chapterSummAsExpenseUnit, showParagraph);

                                rows.Add(chapterHtmlRow);
                                if (showParagraph)
                                {
                                    foreach (var position in chapter)
                                    {
                                        try
                                        {
                                            // Each position row sums a one-element list, so its
                                            // figures are that position's own values.
                                            var paragraphSummaryAsExpenseUnitColumn = new ExpenseUnitColumnSum();
                                            paragraphSummaryAsExpenseUnitColumn.RecalculateRecordSummary(
                                                new List<BudgedPosition>()
                                                {
                                                    position
                                                });

                                            //jeżeli pozycja  jest edytowalna na liście i nie jest grupą
                                            if (position.ParagraphUnit.IsNotNull())
                                            {
                                                // TaskName, when set, replaces the Text of the
                                                // ParagraphUnit used as the row label; the row's
                                                // code is ParagraphP4.
                                                if (position.TaskName.IsNotNullOrEmpty())
                                                {
                                                    position.ParagraphUnit.Text = position.TaskName;
                                                }

                                                var positionHtmlRow = htmlHelper.UnitHtmlRow(position.ParagraphUnit,
                                                    position.ParagraphP4, paragraphSummaryAsExpenseUnitColumn,
                                                    showParagraf: showParagraph);
                                                rows.Add(positionHtmlRow);
                                            }
                                            //jeżeli od pozycji z listy kategorii wynagrodzeń praca określona jako"grupa" wyliczonych na piechtę
                                            else if (position.ParagraphGroupUnit.IsNotNull())
                                            {
                                              // Group positions take their label from the
                                              // classification item of ParagraphGroupUnit and
                                              // their code from Group. A position with neither
                                              // unit gets no row but still counts in the chapter
                                              // and division sums.
                                              var positionFromClassificationGroup = position.ParagraphGroupUnit
                                                    .GetClassificationUnitItem();
                                              if (position.TaskName.IsNotNullOrEmpty())
                                              {
                                                  positionFromClassificationGroup.Text = position.TaskName;
                                              }

                                              var positionHtmlRow = htmlHelper.UnitHtmlRow(positionFromClassificationGroup,
                                                  position.Group, paragraphSummaryAsExpenseUnitColumn,
                                                  showParagraf: showParagraph);

                                              rows.Add(positionHtmlRow);

                                            }





                                        }
                                        catch (Exception e)
                                        {
                                            // Exceptions are wrapped at each level. A failure in a
                                            // position therefore reaches the caller wrapped three
                                            // times, naming the position, then its chapter, then
                                            // its division, with the first exception as the
                                            // innermost InnerException.
                                            throw new Exception(
                                                $"Wystąpił wyjątek podczas generowania raportu 'Wydatki' w pozycji: {position.ParagraphOrGroup}",
                                                e);
                                        }
                                    }
                                }


                            }
                            catch (Exception e)
                            {
                                throw new Exception(
                                    $"Wystąpił wyjątek podczas generowania raportu 'Wydatki' w rozdziale: {chapter.Unit.Symbol}",
                                    e);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        throw new Exception(
                            $"Wystąpił wyjątek podczas generowania raportu 'Wydatki' w dziale: {division.Unit.Symbol}",
                            e);
                    }
                }
            }

            return rows.ToList();
        }
 
        
    }
}
