/*
 * Defines the models and the generators for the advanced expense table with 18 columns. Item
 * models form a division, chapter and paragraph tree, and each item holds 14 plan and execution
 * pairs for columns 5 to 18. ExpenseStatementTableHtmlGenerator writes the header rows and a
 * numbering row through TableHeaderGeneratorService. It then walks the tree depth-first, asking
 * TableRowsGeneratorExpenseAdvances for three rows per item (plan, execution and percent), and
 * ends with three summary rows. All markup goes through an IGeneratorCommonHelper, so the same
 * code emits whatever format the passed helper builds.
 */
namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ExpensesStatement.ExpenseAdvanced
{
    using System.Collections.Generic;
    using System.Xml.Linq;

    /// <summary>
    /// Common base for table items at every level: it holds the codes and names for division,
    /// chapter and paragraph, plus the value columns. GetText decides which name appears in the
    /// name cell, and each subclass returns the text of its own level.
    /// </summary>
    public abstract class ExpenseAdvancedBaseItemModel : IExpenseAdvancedItemModel
    {
        public abstract string GetText();

        /// <summary>
        /// Holds the same ExpRowVal instances as the ColumnValue fields, in column order 5 to 18;
        /// the row generator iterates this list, not the properties, when it writes value cells.
        /// </summary>
        private List<ExpRowVal> rowValues;

        public List<ExpRowVal> RowValues
        {
            get { return rowValues; }
            set { rowValues = value; }
        }

        public string Division { get; set; }

        public string Chapter { get; set; }

        public string Paragraph { get; set; }

        public string ParagraphText { get; set; }

        public string ChapterText { get; set; }

        public string DivisionText { get; set; }

        public ExpenseAdvancedBaseItemModel()
        {
            // Field initializers run before this body, so all 14 column objects already exist when
            // RefreshValueRows puts them into the list.
            rowValues = new List<ExpRowVal>();
            RefreshValueRows();
        }

        /// <summary>
        /// Rebuilds the list from the current column fields, giving 14 entries in column order. The
        /// list keeps references, so a change to Plan or Execution on an existing ColumnValue
        /// object shows up at once. A new object assigned through a ColumnValue setter is only seen
        /// after this method runs again. If RowValues was set to null, the Clear call throws.
        /// </summary>
        public void RefreshValueRows()
        {
            rowValues.Clear();
            rowValues.Add(columnValue5);
            rowValues.Add(columnValue6);
            rowValues.Add(columnValue7);
            rowValues.Add(columnValue8);
            rowValues.Add(columnValue9);
            rowValues.Add(columnValue10);
            rowValues.Add(columnValue11);
            rowValues.Add(columnValue12);
            rowValues.Add(columnValue13);
            rowValues.Add(columnValue14);
            rowValues.Add(columnValue15);
            rowValues.Add(columnValue16);
            rowValues.Add(columnValue17);
            rowValues.Add(columnValue18);
        }

        private ExpRowVal columnValue5 = new ExpRowVal();

        public ExpRowVal ColumnValue5
        {
            get { return columnValue5; }
            // Replaces the field only; rowValues still points at the previous object until
            // RefreshValueRows is called. The same holds for every ColumnValue setter below.
            set { columnValue5 = value; }
        }

        private ExpRowVal columnValue6 = new ExpRowVal();

        public ExpRowVal ColumnValue6
        {
            get { return columnValue6; }
            set { columnValue6 = value; }
        }

        private ExpRowVal columnValue7 = new ExpRowVal();

        public ExpRowVal ColumnValue7
        {
            get { return columnValue7; }
            set { columnValue7 = value; }
        }

        private ExpRowVal columnValue8 = new ExpRowVal();

        public ExpRowVal ColumnValue8
        {
            get { return columnValue8; }
            set { columnValue8 = value; }
        }

        private ExpRowVal columnValue9 = new ExpRowVal();

        public ExpRowVal ColumnValue9
        {
            get { return columnValue9; }
            set { columnValue9 = value; }
        }

        private ExpRowVal columnValue10 = new ExpRowVal();

        public ExpRowVal ColumnValue10
        {
            get { return columnValue10; }
            set { columnValue10 = value; }
        }

        private ExpRowVal columnValue11 = new ExpRowVal();

        public ExpRowVal ColumnValue11
        {
            get { return columnValue11; }
            set { columnValue11 = value; }
        }

        private ExpRowVal columnValue12 = new ExpRowVal();

        public ExpRowVal ColumnValue12
        {
            get { return columnValue12; }
            set { columnValue12 = value; }
        }

        private ExpRowVal columnValue13 = new ExpRowVal();

        public ExpRowVal ColumnValue13
        {
            get { return columnValue13; }
            set { columnValue13 = value; }
        }

        private ExpRowVal columnValue14 = new ExpRowVal();

        public ExpRowVal ColumnValue14
        {
            get { return columnValue14; }
            set { columnValue14 = value; }
        }

        private ExpRowVal columnValue15 = new ExpRowVal();

        public ExpRowVal ColumnValue15
        {
            get { return columnValue15; }
            set { columnValue15 = value; }
        }

        private ExpRowVal columnValue16 = new ExpRowVal();

        public ExpRowVal ColumnValue16
        {
            get { return columnValue16; }
            set { columnValue16 = value; }
        }

        private ExpRowVal columnValue17 = new ExpRowVal();

        public ExpRowVal ColumnValue17
        {
            get { return columnValue17; }
            set { columnValue17 = value; }
        }

        private ExpRowVal columnValue18 = new ExpRowVal();

        public ExpRowVal ColumnValue18
        {
            get { return columnValue18; }
            set { columnValue18 = value; }
        }
    }

    public class ExpenseAdvancedParagraphItemModel : ExpenseAdvancedBaseItemModel
    {
        public override string GetText()
        {
            return ParagraphText;
        }
    }

    /// <summary>
    /// A chapter owns its paragraph items. The list starts empty, and a chapter without paragraphs
    /// still gets its own three rows in the table.
    /// </summary>
    public class ExpenseAdvancedChapterItemModel : ExpenseAdvancedBaseItemModel
    {
        public List<ExpenseAdvancedParagraphItemModel> Paragraphs
        {
            get { return paragraphs; }
            set { paragraphs = value; }
        }

        private List<ExpenseAdvancedParagraphItemModel> paragraphs = new List<ExpenseAdvancedParagraphItemModel>();

        public override string GetText()
        {
            return ChapterText;
        }
    }

    /// <summary>
    /// A division owns its chapter items, which in turn own paragraphs; GetTable walks this nesting
    /// to set the row order.
    /// </summary>
    public class ExpenseAdvancedDivisionItemModel : ExpenseAdvancedBaseItemModel
    {
        public List<ExpenseAdvancedChapterItemModel> Chapters
        {
            get { return chapters; }
            set { chapters = value; }
        }

        private List<ExpenseAdvancedChapterItemModel> chapters = new List<ExpenseAdvancedChapterItemModel>();

        public override string GetText()
        {
            return DivisionText;
        }
    }

    /// <summary>
    /// One value column of a table item: a plan amount and an execution amount, both starting at 0.
    /// </summary>
    public class ExpRowVal
    {
        private string columnNumbe;

        public string ColumnNumber
        {
            get { return columnNumbe; }
            set { columnNumbe = value; }
        }

        public decimal Plan
        {
            get;
            set;
        }

        public decimal Execution
        {
            get;
            set;
        }

        /// <summary>
        /// Execution is passed as the first argument and plan as the second. The result goes
        /// through the configured percentage format in the third row of each item and of the
        /// summary.
        /// </summary>
        public decimal GetExecutionPercent()
        {
            return DecimalPercentageCalculatorStatService.CalculatePercentValue(Execution, Plan);
        }
    }

    /// <summary>
    /// Totals for the summary rows, with one ExpRowVal per value column. The list starts empty, and
    /// with no entries the summary rows hold only their caption cells.
    /// </summary>
    public class ExpenseAdvancedModelSummary
    {
        public List<ExpRowVal> RowValues
        {
            get { return rowValues; }
            set { rowValues = value; }
        }

        private List<ExpRowVal> rowValues = new List<ExpRowVal>();
    }

    /// <summary>
    /// Assembles the complete table element from the header service and the row generator. The
    /// two-argument constructor builds both with the helper it receives, while the four-argument
    /// constructor takes them as given.
    /// </summary>
    public class ExpenseStatementTableHtmlGenerator
    {
        private readonly ITableHeaderGeneratorService HeaderGenerator;
        private readonly ITableRowsGeneratorExpenseAdvances tableRowGenerator;
        private readonly BestiaPlugin.Service.IGeneratorCommonHelper Generator;

        public IStatementConfiguration Configuration { get; set; }

        /// <summary>
        /// Runs first from both public constructors and gives Generator an HTML helper, which they
        /// then replace with the helper passed in.
        /// </summary>
        private ExpenseStatementTableHtmlGenerator()
        {
            Generator = new BestiaPlugin.Service.HtmlGeneratorCommonHelper();
        }

        public ExpenseStatementTableHtmlGenerator(IStatementConfiguration config, Service.IGeneratorCommonHelper generator) : this()
        {
            Configuration = config;
            Generator = generator;
            HeaderGenerator = new TableHeaderGeneratorService(generator);
            tableRowGenerator = new TableRowsGeneratorExpenseAdvances(config, generator);
        }

        public ExpenseStatementTableHtmlGenerator(IStatementConfiguration config, Service.IGeneratorCommonHelper generator, ITableHeaderGeneratorService headerGenerator, ITableRowsGeneratorExpenseAdvances tableRowGenerator) : this()
        {
            Configuration = config;
            Generator = generator;
            HeaderGenerator = headerGenerator;
            this.tableRowGenerator = tableRowGenerator;
        }

        /// <summary>
        /// Rows are appended in document order: the header rows, the numbering row, then each
        /// division's rows, each of its chapters' rows, and right after each chapter the rows of
        /// its paragraphs, and finally the summary. With one division holding two chapters of three
        /// paragraphs each, that gives (1 + 2 + 6) × 3 = 27 body rows between the six header rows
        /// plus the numbering row and the three summary rows.
        /// </summary>
        public XElement GetTable(ExpenseAdvancedMode model)
        {
            XElement tableRootElement = Generator.CreateTable();
            var grController = new HTML.GroupRowsByDivisionChapterParagraphDisplayFieldController();
            // GetTableHeader returns an array and GetTableRow returns a list; XElement.Add adds
            // each element of a collection as a separate child, so the rows land directly under
            // the table.
            tableRootElement.Add(HeaderGenerator.GetTableHeader());
            tableRootElement.Add(HeaderGenerator.GetColumnNumbers());
            foreach (ExpenseAdvancedDivisionItemModel division in model.DivisionItems)
            {
                //root
                var cr = tableRowGenerator.GetTableRow(division, grController.DivisionGroupSettings);
                tableRootElement.Add(cr);
                foreach (var chapter in division.Chapters)
                {
                    //chapter
                    var ch = tableRowGenerator.GetTableRow(chapter, grController.ChapterGroupSettings);
                    tableRootElement.Add(ch);
                    foreach (var paragr in chapter.Paragraphs)
                    {
                        //paragraph
                        var pg = tableRowGenerator.GetTableRow(paragr, grController.ParagraphGroupSettings);
                        tableRootElement.Add(pg);
                    }
                }
            }
            //summary
            var summaryRow = tableRowGenerator.GetTableSummary(model.SummaryRow);
            // The summary comes from the model's SummaryRow totals, not from adding up the item
            // rows here.
            tableRootElement.Add(summaryRow);
            return tableRootElement;
        }

        public int FontSize { get; set; }
    }

    public class TableHeaderGeneratorService : ITableHeaderGeneratorService
    {
        /// <summary>
        /// Four label columns plus the 14 value columns of an item. The unit caption, the numbering
        /// row and the count of execution captions all use this value.
        /// </summary>
        private const int TABLE_COLUMNS_COUNT = 18;
        private Service.IGeneratorCommonHelper Generator;

        public TableHeaderGeneratorService()
        {
            Generator = new BestiaPlugin.Service.HtmlGeneratorCommonHelper();
        }

        /// <summary>
        /// Chains to the parameterless constructor for a default HTML helper, then replaces it with
        /// the given one.
        /// </summary>
        public TableHeaderGeneratorService(Service.IGeneratorCommonHelper generator) : this()
        {
            Generator = generator;
        }

        /// <returns>Wiersze nagłówka</returns>
        public XElement[] GetTableHeader()
        {
            // Builds six header rows: a unit row, three rows of nested group labels, a row of
            // column captions, and a final row with one execution caption per value column.
            List<XElement> tableHeaderElement = new List<XElement>();
            var centerHorizontal = GALRIZO.BestiaPlugin.Utils.TableColumnFormatOptions.GetColumnCenter(true);
            XElement headerRowZl = Generator.CreateRow();
            // The unit caption receives TABLE_COLUMNS_COUNT as its last argument, the same 18 that
            // sizes the numbering row.
            headerRowZl.Add(Generator.CreateColumn("w złotych", GALRIZO.BestiaPlugin.Utils.TableColumnFormatOptions.GetColumnAlignRight(false), 0, TABLE_COLUMNS_COUNT));
            tableHeaderElement.Add(headerRowZl);
            XElement headerRowReview1 = Generator.CreateRow();
            // Dział, Rozdział, § and Nazwa are given 5 as their third argument, equal to the five
            // header rows that follow the unit row; plan gets 4.
            XElement dzial = Generator.CreateColumn("Dział", centerHorizontal, 5, 0);
            XElement rozdzial = Generator.CreateColumn("Rozdział", centerHorizontal, 5, 0);
            XElement paragraf = Generator.CreateColumn("§", centerHorizontal, 5, 0);
            XElement nazwa = Generator.CreateColumn("Nazwa", centerHorizontal, 5, 0);
            XElement plan = Generator.CreateColumn("plan", centerHorizontal, 4, 0);
            XElement wydatki = Generator.CreateColumn("Wydatki", centerHorizontal, 0, 13);
            headerRowReview1.Add(dzial);
            headerRowReview1.Add(rozdzial);
            headerRowReview1.Add(paragraf);
            headerRowReview1.Add(nazwa);
            headerRowReview1.Add(plan);
            headerRowReview1.Add(wydatki);
            XElement headerRowReview2 = Generator.CreateRow();
            XElement wydatkiBiezace = Generator.CreateColumn(ReportColumnsName.WydatkiBiezace, centerHorizontal, 3, 0);
            XElement ztego1 = Generator.CreateColumn(ReportColumnsName.zTego, centerHorizontal, 0, 8);
            XElement wydatkiMajatkowe = Generator.CreateColumn(ReportColumnsName.WydatkiMajatkowe, centerHorizontal, 3, 0);
            XElement wtymInwestycje = Generator.CreateColumn("w tym:", centerHorizontal, 0, 3);
            headerRowReview2.Add(wydatkiBiezace);
            headerRowReview2.Add(ztego1);
            headerRowReview2.Add(wydatkiMajatkowe);
            headerRowReview2.Add(wtymInwestycje);
            XElement headerRowReview3 = Generator.CreateRow();
            XElement wydatkiJednostekBudzetowych = Generator.CreateColumn(ReportColumnsName.WydatkiJednostekBudzetowych, centerHorizontal, 2, 0);
            XElement ztego2 = Generator.CreateColumn(ReportColumnsName.zTego, centerHorizontal, 0, 2);
            XElement dotacjeNaZadaniaBiezace = Generator.CreateColumn(ReportColumnsName.DotacjeNaZadaniaBiezace, centerHorizontal, 2, 0);
            XElement swiadczeniaNaRzeczOsobFiz = Generator.CreateColumn(ReportColumnsName.SwiadczeniaNaRzeczOsobFizycznych, centerHorizontal, 2, 0);
            XElement wydatkiNaProgramy13 = Generator.CreateColumn("wydatki na programy finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3", centerHorizontal, 2, 0);
            XElement wyplatyZTytuluPozyczek = Generator.CreateColumn(ReportColumnsName.WyplatyZTytuluPoreczen, centerHorizontal, 2, 0);
            XElement obslugaDlugu = Generator.CreateColumn(ReportColumnsName.ObslugaDlugu, centerHorizontal, 2, 0);
            XElement inwestycjeIZakupyInwestycyjne = Generator.CreateColumn(ReportColumnsName.InwestycjeIZakupyInwestycyjne, centerHorizontal, 2, 0);
            XElement wtymInwestycje2 = Generator.CreateColumn("w tym:", centerHorizontal, 0, 0);
            XElement zakupyIObjecieAkcji = Generator.CreateColumn(ReportColumnsName.ZakupyIObjecieAkcjiUdzialow, centerHorizontal, 2, 0);
            headerRowReview3.Add(wydatkiJednostekBudzetowych);
            headerRowReview3.Add(ztego2);
            headerRowReview3.Add(dotacjeNaZadaniaBiezace);
            headerRowReview3.Add(swiadczeniaNaRzeczOsobFiz);
            headerRowReview3.Add(wydatkiNaProgramy13);
            headerRowReview3.Add(wyplatyZTytuluPozyczek);
            headerRowReview3.Add(obslugaDlugu);
            headerRowReview3.Add(inwestycjeIZakupyInwestycyjne);
            headerRowReview3.Add(wtymInwestycje2);
            headerRowReview3.Add(zakupyIObjecieAkcji);
            XElement wygnagrodzieniaISkladkiOdNIchNaliczane = Generator.CreateRow();
            XElement wynagrodzeniaZakupyUslugiOdpisy = Generator.CreateColumn(ReportColumnsName.WygnagrodzieniaISkladkiOdNIchNaliczane, centerHorizontal, 0, 0);
            XElement wydatkiZwiazaneZrealizacja = Generator.CreateColumn(ReportColumnsName.WydatkiZwiazanezRealizacjaIchStatusowychZadan, centerHorizontal, 0, 0);
            XElement wydatkiNaprogramy = Generator.CreateColumn(ReportColumnsName.NaProgramyFinansowanezUdzialemSrodkow, centerHorizontal, 0, 0);
            wygnagrodzieniaISkladkiOdNIchNaliczane.Add(wynagrodzeniaZakupyUslugiOdpisy);
            wygnagrodzieniaISkladkiOdNIchNaliczane.Add(wydatkiZwiazaneZrealizacja);
            wygnagrodzieniaISkladkiOdNIchNaliczane.Add(wydatkiNaprogramy);
            XElement headerReview4 = Generator.CreateRow();
            // Starts at 4 to skip the four label columns, so with TABLE_COLUMNS_COUNT at 18 it
            // adds 14 captions, one per value column in RowValues.
            for (int i = 4; i < TABLE_COLUMNS_COUNT; i++)
            {
                XElement wyko = Generator.CreateColumn("wykonanie", centerHorizontal, 0, 0);
                headerReview4.Add(wyko);
            }
            //ADD rows
            tableHeaderElement.Add(headerRowReview1);
            tableHeaderElement.Add(headerRowReview2);
            tableHeaderElement.Add(headerRowReview3);
            tableHeaderElement.Add(wygnagrodzieniaISkladkiOdNIchNaliczane);
            tableHeaderElement.Add(headerReview4);
            return tableHeaderElement.ToArray();
        }

        /// <summary>
        /// Delegates to the helper with TABLE_COLUMNS_COUNT, so the numbering row is built for the
        /// same 18 columns as the item rows.
        /// </summary>
        public XElement GetColumnNumbers()
        {
            return Generator.GetColumsNumbers(TABLE_COLUMNS_COUNT);
        }
    }

    /// <summary>
    /// Turns one table item, or the summary totals, into three rows: plan amounts, execution
    /// amounts and execution percentages.
    /// </summary>
    public class TableRowsGeneratorExpenseAdvances : ITableRowsGeneratorExpenseAdvances
    {
        /// <summary>
        /// The HTML helper assigned here is replaced by the constructor argument.
        /// </summary>
        private BestiaPlugin.Service.IGeneratorCommonHelper htmlGenerator = new BestiaPlugin.Service.HtmlGeneratorCommonHelper();

        public TableRowsGeneratorExpenseAdvances(IStatementConfiguration _configuration, BestiaPlugin.Service.IGeneratorCommonHelper htmlgenerator)
        {
            configuration = _configuration;
            htmlGenerator = htmlgenerator;
        }

        /* ROW */

        /// <summary>
        /// Generowana wiersza na podstawie obiektu
        /// </summary>
        /// <param name="model">Model reprezentujący wierz generatora</param>
        /// <returns>Wygenerowane XElementy dla danego wieriwsza</returns>
        public List<XElement> GetTableRow(ExpenseAdvancedBaseItemModel model, ModelCommonView.DisplayUnitTextViewModel displaySettings)
        {
            // Three cell formats are used: centred for codes and amounts, right-aligned for the
            // percent caption, and the default format for the item name.
            var zeroCellCenter = GALRIZO.BestiaPlugin.Utils.TableColumnFormatOptions.GetColumnCenter(true);
            var zeroCellRight = GALRIZO.BestiaPlugin.Utils.TableColumnFormatOptions.GetColumnAlignRight(true);
            var defaulVals = new GALRIZO.BestiaPlugin.Utils.TableColumnFormatOptions();
            //ADD rows
            List<XElement> rows = new List<XElement>();
            XElement mainTableRow = htmlGenerator.CreateRow();
            // Each code cell shows its value only when the display settings enable that level, and
            // an empty string otherwise. The settings from
            // GroupRowsByDivisionChapterParagraphDisplayFieldController enable exactly one level,
            // so a chapter row shows only its chapter code.
            XElement division = htmlGenerator.CreateColumn(displaySettings.ShowDivision ? model.Division : string.Empty, zeroCellCenter, 2, 0);
            XElement chapter = htmlGenerator.CreateColumn(displaySettings.ShowChapter ? model.Chapter : string.Empty, zeroCellCenter, 2, 0);
            XElement paragraph = htmlGenerator.CreateColumn(displaySettings.ShowParagraph ? model.Paragraph : string.Empty, zeroCellCenter, 2, 0);
            XElement name = htmlGenerator.CreateColumn(model.GetText(), defaulVals, 2, 0);
            mainTableRow.Add(division);
            mainTableRow.Add(chapter);
            mainTableRow.Add(paragraph);
            mainTableRow.Add(name);
            //ROZBICIE WYKONANIA
            foreach (ExpRowVal val in model.RowValues)
            {
                // Plan amounts go in the first row after the four label cells, giving 4 + 14 = 18
                // cells, the same count as TABLE_COLUMNS_COUNT in the header.
                XElement plan = htmlGenerator.CreateColumn(GALRIZO.BestiaPlugin.Utils.XmlHelper.ValueToDoublePrecision(val.Plan), zeroCellCenter, 0, 0);
                mainTableRow.Add(plan);
            }
            // The execution row carries only the 14 amounts and no label cells. Its leading
            // positions are left to the label cells of the plan row, which are created with 2 as
            // their third argument.
            XElement mainRowGeneral = htmlGenerator.CreateRow();
            //execution
            foreach (ExpRowVal val in model.RowValues)
            {
                XElement xEexecution = htmlGenerator.CreateColumn(GALRIZO.BestiaPlugin.Utils.XmlHelper.ValueToDoublePrecision(val.Execution), zeroCellCenter, 0, 0);
                mainRowGeneral.Add(xEexecution);
            }
            XElement percentRow = htmlGenerator.CreateRow();
            //percents
            XElement wykonaniePercent = htmlGenerator.CreateColumn("% wyk.", zeroCellRight, 0, 4);
            percentRow.Add(wykonaniePercent);
            foreach (ExpRowVal val in model.RowValues)
            {
                XElement perventValue = htmlGenerator.CreateColumn(GALRIZO.BestiaPlugin.Utils.XmlHelper.ValuePercentiageFormat(val.GetExecutionPercent(), configuration), zeroCellCenter, 0, 0);
                percentRow.Add(perventValue);
            }
            // The rows are added in the order plan, execution, percent, which is the order they
            // appear under each item in GetTable.
            rows.Add(mainTableRow);
            rows.Add(mainRowGeneral);
            rows.Add(percentRow);
            return rows;
        }

        /// <summary>
        /// Passed to the percentage formatter. The constructor sets it, and it can be swapped later
        /// through this property.
        /// </summary>
        public IStatementConfiguration configuration { get; set; }

        public List<XElement> GetTableSummary(ExpenseAdvancedModelSummary model)
        {
            List<XElement> rows = new List<XElement>();
            var zeroCellCenter = GALRIZO.BestiaPlugin.Utils.TableColumnFormatOptions.GetColumnCenterBold(true);
            var zerocell = GALRIZO.BestiaPlugin.Utils.TableColumnFormatOptions.GetColumnAlignRightBold(true);
            XElement distributionRow = htmlGenerator.CreateRow();
            GALRIZO.BestiaPlugin.Utils.TableColumnFormatOptions dictionaryCellCenterBold = GALRIZO.BestiaPlugin.Utils.TableColumnFormatOptions.GetColumnCenterBold(true);
            // The summary label gets 3 and 3 as its numeric arguments. The plan row then adds a
            // plan caption before its amounts, so it has 1 + 1 + 14 cells when the summary holds
            // 14 columns.
            XElement rozbicie1 = htmlGenerator.CreateColumn("Wydatki razem", dictionaryCellCenterBold, 3, 3);
            distributionRow.Add(rozbicie1);
            // The row is added to the list before the rest of its cells. The list holds the same
            // element, so cells added afterwards still appear in the output.
            rows.Add(distributionRow);
            XElement XElRaz2 = htmlGenerator.CreateColumn("plan", zeroCellCenter, 0, 0);
            distributionRow.Add(XElRaz2);

            // Summary amounts use the bold right-aligned format, while item rows centre their
            // amounts.
            foreach (ExpRowVal val in model.RowValues)
            {
                XElement plan = htmlGenerator.CreateColumn(GALRIZO.BestiaPlugin.Utils.XmlHelper.ValueToDoublePrecision(val.Plan), zerocell, 0, 0);
                distributionRow.Add(plan);
            }
            XElement execRow = htmlGenerator.CreateRow();
            XElement XElRaz3 = htmlGenerator.CreateColumn("wykonanie", zeroCellCenter, 0, 0);
            execRow.Add(XElRaz3);
            foreach (ExpRowVal val in model.RowValues)
            {
                XElement exec = htmlGenerator.CreateColumn(GALRIZO.BestiaPlugin.Utils.XmlHelper.ValueToDoublePrecision(val.Execution), zerocell, 0, 0);
                execRow.Add(exec);
            }

            // The execution and percent rows each start with a caption cell and no summary label,
            // so they hold 1 + 14 cells for 14 summary columns.
            rows.Add(execRow);
            XElement percentRow = htmlGenerator.CreateRow();
            XElement XPercent1 = htmlGenerator.CreateColumn("% wyk.", zeroCellCenter, 0, 0);
            percentRow.Add(XPercent1);
            foreach (ExpRowVal val in model.RowValues)
            {
                XElement ePercent = htmlGenerator.CreateColumn(GALRIZO.BestiaPlugin.Utils.XmlHelper.ValuePercentiageFormat(val.GetExecutionPercent(), configuration), zeroCellCenter, 0, 0);
                percentRow.Add(ePercent);
            }
            rows.Add(percentRow);
            return rows;
        }
    }
}
