/*
 * Builds the expenses part of a budget report from a planning document's summary rows. The rows
 * are grouped per task kind into sections, chapters and paragraphs, and each level carries amounts
 * in report columns 5 to 19. ExpensesTable creates one ExpensesTableTaskKindPart per chosen task
 * kind, or a single part with TaskKind.Brak that accepts every row. Each part's constructor files
 * the qualifying rows into its tree through Add, merging rows that share a section, chapter and
 * paragraph symbol; ExpensesPosition.Add spreads one row over the columns and derives the total
 * columns. Totals exist only after the table's Sum runs: it recomputes summary rows top-down from
 * the source rows at every level and copies them into section and chapter columns through
 * SetValues, while descriptions come from the plugin's classification dictionaries, looked up by
 * number and date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALRIZO.BestiaPlugin.Abstraction;
using GALRIZO.BestiaPlugin.CommonServices;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Forms.Budged;

namespace GALRIZO.BestiaPlugin.Model.UnifiedBudged.ReportModel
{
    /// <summary>
    /// Rozdział wydatków w raporcie kwotowym od Bestii
    /// </summary>
    public class ExpensesChapter : ExpensesPositionBase
    {
        /// <summary>
        /// Number of the section that holds this chapter; Sum matches source rows on both this and
        /// Number, because a chapter number is only compared together with its section.
        /// </summary>
        public string Section { get; set; }
        /// <summary>
        /// Paragraph rows filled in by ExpensesTableTaskKindPart.Add; Sum does not read them, it
        /// totals the source rows directly.
        /// </summary>
        public List<ExpensesPosition> Items { get; private set; }
        /// <summary>
        /// Total of the matching rows built by Sum; it stays null until Sum runs with non-null
        /// expenses and positions.
        /// </summary>
        public ExpensesPosition SummaryRow { get; private set; }

        public ExpensesChapter(IParagraphGroupService paragraphGroupService, DateTime documentDate) : base(paragraphGroupService, documentDate)
        {
            Items = new List<ExpensesPosition>();
        }

        /// <summary>
        /// Looks up the chapter-level dictionary entry for Number, using DocumentDate when no date
        /// is passed; Description is overwritten only when the entry exists and has non-empty text,
        /// and is then trimmed.
        /// </summary>
        public void SetDescription(DateTime? documentDate = null)
        {
            if (!documentDate.HasValue)
            {
                documentDate = DocumentDate;
            }

            var chapterDescription = Plugin.ThisPlugin.ClassificationDictionariesPackageService
                .GetClassificationUnitItem(Number, documentDate.Value, BudgedUnitName.Chapter);

            if (chapterDescription.IsNotNull() && chapterDescription.Text.IsNotNullOrEmpty())
            {
                Description = chapterDescription.Text.Trim();
            }
        }

        /// <summary>
        /// Recomputes this chapter's totals from every row in expenses that passes the task-kind
        /// filter and whose section and chapter values equal Section and Number, then copies the
        /// total into the chapter's own columns. When expenses or its Positions is null nothing
        /// changes, including a SummaryRow left from an earlier call.
        /// </summary>
        public void Sum(DocumentChangeAttachmentExpenses expenses)
        {
            var positions = new List<ExpensesPosition>();

            if (expenses.IsNotNull() && expenses.Positions.IsNotNull())
            {
                // A chapter with TaskKind.Brak accepts every row; otherwise a row counts when it
                // has no task kind or its kind equals this chapter's, so rows without a kind are
                // counted in every task-kind part. Section and chapter are both checked for null
                // before their values are compared.
                foreach (var position in expenses.Positions)
                    if (Kind == TaskKind.Brak || position.Kind == null || position.Kind.Kind == Kind)
                        if (!position.Section.IsNull()
                            && !position.Section.Value.IsNull()
                            && position.Section.Value.Equals(Section)
                            && !position.Chapter.IsNull()
                            && !position.Chapter.Value.IsNull()
                            && position.Chapter.Value.Equals(Number))
                        {
                            // Each row becomes its own position so Add can spread its value over
                            // the columns; the descriptive fields set here do not reach
                            // SummaryRow.
                            var item = new ExpensesPosition(ParagraphGroupService, DocumentDate)
                            {
                                Number = position.ParagraphSymbol,
                                Paragraph = position.ParagraphValue,
                                Kind = position.Kind.IsNotNull()
                                    ? position.Kind.Kind
                                    : TaskKind.Brak
                            };
                            item.Add(position);
                            positions.Add(item);
                        }

                // Starts from a zeroed row because the + operator copies descriptive fields from
                // its left operand, so the total keeps this empty row's fields and only the
                // columns accumulate. Example: rows with Column5 of 100 and 50 give a SummaryRow
                // Column5 of 150.
                SummaryRow = new ExpensesPosition(ParagraphGroupService, DocumentDate).Clear();

                for (var i = 0; i < positions.Count; i++)
                {
                    SummaryRow += positions[i];
                }

                // Copies the totals into this chapter's own columns, so the chapter row carries
                // the same columns as a paragraph.
                SetValues(SummaryRow);
            }
        }
    }

    /// <summary>
    /// Paragraf w raporcie kwotowym od Bestii
    /// </summary>
    public class ExpensesPosition : ExpensesPositionBase
    {
        /// <summary>
        /// Paragraph value of the source row, kept apart from Number, which holds the paragraph
        /// symbol; SetDescription falls back to it when the lookup by Number fails.
        /// </summary>
        public string Paragraph { get; set; }
        public string TaskName { get; set; }
        public string Chapter { get; set; }
        public string Section { get; set; }

        /// <summary>
        /// Decides, per column number, whether a source row's amount belongs in that column; each
        /// position has its own instance.
        /// </summary>
        private Model.ExpenseModel.ExpenseColumnFactory columnFactory;

        /// <summary>
        /// Columns stay unset until Add or Clear fills them; callers chain Clear when they need a
        /// zero row to sum into.
        /// </summary>
        public ExpensesPosition(IParagraphGroupService paragraphIcomeGroupService, DateTime documentDate) : base(paragraphIcomeGroupService, documentDate)
        {
            columnFactory = new ExpenseModel.ExpenseColumnFactory();
        }

        /// <summary>
        /// Fills the columns from one source row: column 5 takes the row's values, columns 8 to 14
        /// and 16 to 19 take them only where the column rule places the row, and the rest are zero.
        /// The total columns are then derived from these, so Add replaces earlier values instead of
        /// adding to them; merging rows is done with the + operator.
        /// </summary>
        public void Add(DocumentChangeGroupedPosition position)
        {
            // The column rules read the paragraph group type, so it is resolved from the group
            // service and set on this interface view before any rule is asked.
            IBudgedPositonBase budgedPositon = position;
            budgedPositon.ParagraphGroupType = ParagraphGroupService.GetParagraphGroupType(position);

            // Column 5 takes the row's values whatever the rules say.
            Column5 = new PositionValues(position);

            #region Kolumna 8

            // Each rule is asked about its own column; a row may fall into several columns or
            // none, and a column it does not fall into gets a zero value instead of being left
            // null.
            if (columnFactory.GetRuledColumn(8, budgedPositon).IsInColumn())
            {
                Column8 = new PositionValues(position);
            }
            else
            {
                Column8 = new PositionValues().Clear();
            }

            #endregion

            #region Kolumna 9

            if (columnFactory.GetRuledColumn(9, budgedPositon).IsInColumn())
            {
                Column9 = new PositionValues(position);
            }
            else
            {
                Column9 = new PositionValues().Clear();
            }

            #endregion

            #region Kolumna 10

            if (columnFactory.GetRuledColumn(10, budgedPositon).IsInColumn())
            {
                Column10 = new PositionValues(position);
            }
            else
            {
                Column10 = new PositionValues().Clear();
            }

            #endregion

            #region Kolumna 11

            if (columnFactory.GetRuledColumn(11, budgedPositon).IsInColumn())
            {
                Column11 = new PositionValues(position);
            }
            else
            {
                Column11 = new PositionValues().Clear();
            }

            #endregion

            #region Kolumna 12

            if (columnFactory.GetRuledColumn(12, budgedPositon).IsInColumn())
            {
                Column12 = new PositionValues(position);
            }
            else
            {
                Column12 = new PositionValues().Clear();
            }

            #endregion

            #region Kolumna 13

            if (columnFactory.GetRuledColumn(13, budgedPositon).IsInColumn())
            {
                Column13 = new PositionValues(position);
            }
            else
            {
                Column13 = new PositionValues().Clear();
            }

            #endregion

            #region Kolumna 14

            if (columnFactory.GetRuledColumn(14, budgedPositon).IsInColumn())
            {
                Column14 = new PositionValues(position);
            }
            else
            {
                Column14 = new PositionValues().Clear();
            }

            #endregion

            #region Kolumna 16 - część 4.1

            if (columnFactory.GetRuledColumn(16, budgedPositon).IsInColumn())
            {
                Column16 = new PositionValues(position);
            }
            else
            {
                Column16 = new PositionValues().Clear();
            }

            #endregion

            #region Kolumna 17

            // Column 17 is filled by its rule but takes no part in any of the derived totals
            // below.
            if (columnFactory.GetRuledColumn(17, budgedPositon).IsInColumn())
            {
                Column17 = new PositionValues(position);
            }
            else
            {
                Column17 = new PositionValues().Clear();
            }

            #endregion

            #region Kolumna 18 - część 4.2

            if (columnFactory.GetRuledColumn(18, budgedPositon).IsInColumn())
            {
                Column18 = new PositionValues(position);
            }
            else
            {
                Column18 = new PositionValues().Clear();
            }

            #endregion

            #region Kolumna 19 - część 4.3

            if (columnFactory.GetRuledColumn(19, budgedPositon).IsInColumn())
            {
                Column19 = new PositionValues(position);
            }
            else
            {
                Column19 = new PositionValues().Clear();
            }

            #endregion

            // Derived totals: 15 = 16 + 18 + 19, 7 = 8 + 9, 6 = 8 + 9 + 10 + 11 + 12 + 13 + 14.
            // Example: a row of 40 placed only in column 10 gives Column5 = 40, Column6 = 40,
            // Column7 = 0, Column15 = 0.
            Column15 = Column16 + Column18 + Column19;
            Column7 = Column8 + Column9;
            // Written out from columns 8 and 9 instead of Column7, which gives the same value as 7
            // + 10 + 11 + 12 + 13 + 14.
            Column6 = Column8 + Column9 + Column10 + Column11 + Column12 + Column13 + Column14;
        }

        /// <summary>
        /// Looks up the paragraph-level entry for Number. If the dictionary throws
        /// NotFoundBudgetUnitItemException, it tries the paragraph group by GroupSymbol when the
        /// row has a group but no paragraph value, and otherwise the paragraph level again by
        /// Paragraph. Exceptions from these second lookups propagate, and an entry with empty text
        /// leaves Description unchanged.
        /// </summary>
        public void SetDescription(DateTime? documentDate = null)
        {
            try
            {
                // The default date is filled in inside the try, before the lookup can throw, so
                // the catch block also sees a date and documentDate.Value there has a value.
                if (!documentDate.HasValue)
                {
                    documentDate = DocumentDate;
                }

                var paragraphDescription = Plugin.ThisPlugin.ClassificationDictionariesPackageService
                .GetClassificationUnitItem(Number, documentDate.Value, BudgedUnitName.Paragraph);

                if (paragraphDescription.IsNotNull() && paragraphDescription.Text.IsNotNullOrEmpty())
                {
                    Description = paragraphDescription.Text.Trim();
                }
            }
            catch (GALRIZO.BestiaPlugin.Model.NotFoundBudgetUnitItemException)
            {
                // A group symbol without a paragraph value marks a row that is described by its
                // paragraph group.
                if (this.GroupSymbol.IsNotNullOrEmpty() && this.Paragraph.IsNullOrEmpty())
                {
                    var groupDescription = Plugin.ThisPlugin.ClassificationDictionariesPackageService
                        .GetClassificationUnitItem(GroupSymbol, documentDate.Value, BudgedUnitName.ParagraphGroup);

                    if (groupDescription.IsNotNull() && groupDescription.Text.IsNotNullOrEmpty())
                    {
                        Description = groupDescription.Text.Trim();
                    }
                }
                else
                {
                    var paragraphDescription = Plugin.ThisPlugin.ClassificationDictionariesPackageService
                       .GetClassificationUnitItem(Paragraph, documentDate.Value, BudgedUnitName.Paragraph);

                    if (paragraphDescription.IsNotNull() && paragraphDescription.Text.IsNotNullOrEmpty())
                    {
                        Description = paragraphDescription.Text.Trim();
                    }
                }
            }
        }

        /// <summary>
        /// Adds two positions column by column into a new instance; descriptive fields and Kind
        /// come from the left operand only, so a running total started from a zeroed row keeps that
        /// row's empty fields. When exactly one operand is null, the other operand itself is
        /// returned, not a new instance.
        /// </summary>
        public static ExpensesPosition operator +(ExpensesPosition left, ExpensesPosition right)
        {
            if (left.IsNull() && right.IsNull())
            {
                return new ExpensesPosition(left.ParagraphGroupService, left.DocumentDate).Clear();
            }
            else if (left.IsNull() && right.IsNotNull())
            {
                return right;
            }
            else if (left.IsNotNull() && right.IsNull())
            {
                return left;
            }

            var result = new ExpensesPosition(left.ParagraphGroupService, left.DocumentDate)
            {
                Chapter = left.Chapter,
                Section = left.Section,
                Description = left.Description,
                DocumentDate = left.DocumentDate,
                Kind = left.Kind,
                GroupSymbol = left.GroupSymbol,
                Number = left.Number,
                Paragraph = left.Paragraph,
                TaskName = left.TaskName,
                Column5 = left.Column5 + right.Column5,
                Column6 = left.Column6 + right.Column6,
                Column7 = left.Column7 + right.Column7,
                Column8 = left.Column8 + right.Column8,
                Column9 = left.Column9 + right.Column9,
                Column10 = left.Column10 + right.Column10,
                Column11 = left.Column11 + right.Column11,
                Column12 = left.Column12 + right.Column12,
                Column13 = left.Column13 + right.Column13,
                Column14 = left.Column14 + right.Column14,
                Column15 = left.Column15 + right.Column15,
                Column16 = left.Column16 + right.Column16,
                Column17 = left.Column17 + right.Column17,
                Column18 = left.Column18 + right.Column18,
                Column19 = left.Column19 + right.Column19
            };

            return result;
        }

        /// <summary>
        /// Subtracts column by column into a new instance, copying descriptive fields and Kind from
        /// the left operand. When exactly one operand is null, the other operand is returned as it
        /// is, in the same way as the + operator.
        /// </summary>
        public static ExpensesPosition operator -(ExpensesPosition left, ExpensesPosition right)
        {
            if (left.IsNull() && right.IsNull())
            {
                return new ExpensesPosition(left.ParagraphGroupService, left.DocumentDate).Clear();
            }
            else if (left.IsNull() && right.IsNotNull())
            {
                return right;
            }
            else if (left.IsNotNull() && right.IsNull())
            {
                return left;
            }

            var result = new ExpensesPosition(left.ParagraphGroupService, left.DocumentDate)
            {
                Chapter = left.Chapter,
                Section = left.Section,
                Description = left.Description,
                DocumentDate = left.DocumentDate,
                Kind = left.Kind,
                Number = left.Number,
                Paragraph = left.Paragraph,
                TaskName = left.TaskName,
                GroupSymbol = left.GroupSymbol,
                Column5 = left.Column5 - right.Column5,
                Column6 = left.Column6 - right.Column6,
                Column7 = left.Column7 - right.Column7,
                Column8 = left.Column8 - right.Column8,
                Column9 = left.Column9 - right.Column9,
                Column10 = left.Column10 - right.Column10,
                Column11 = left.Column11 - right.Column11,
                Column12 = left.Column12 - right.Column12,
                Column13 = left.Column13 - right.Column13,
                Column14 = left.Column14 - right.Column14,
                Column15 = left.Column15 - right.Column15,
                Column16 = left.Column16 - right.Column16,
                Column17 = left.Column17 - right.Column17,
                Column18 = left.Column18 - right.Column18,
                Column19 = left.Column19 - right.Column19
            };

            return result;
        }

        /// <summary>
        /// Sets every column from 5 to 19 to a new zero value and returns this same instance, so a
        /// fresh position can be created and zeroed in one expression; descriptive fields are left
        /// as they are.
        /// </summary>
        public ExpensesPosition Clear()
        {
            Column5 = new PositionValues().Clear();
            Column6 = new PositionValues().Clear();
            Column7 = new PositionValues().Clear();
            Column8 = new PositionValues().Clear();
            Column9 = new PositionValues().Clear();
            Column10 = new PositionValues().Clear();
            Column11 = new PositionValues().Clear();
            Column12 = new PositionValues().Clear();
            Column13 = new PositionValues().Clear();
            Column14 = new PositionValues().Clear();
            Column15 = new PositionValues().Clear();
            Column16 = new PositionValues().Clear();
            Column17 = new PositionValues().Clear();
            Column18 = new PositionValues().Clear();
            Column19 = new PositionValues().Clear();

            return this;
        }
    }

    /// <summary>
    /// Paragraf w raporcie kwotowym od Bestii
    /// </summary>
    public abstract class ExpensesPositionBase : IExpensesPosition
    {
        /// <summary>
        /// Passed on to every position created beneath this one; ExpensesPosition.Add uses it to
        /// resolve each row's paragraph group type.
        /// </summary>
        public IParagraphGroupService ParagraphGroupService { get; protected set; }

        /// <summary>
        /// Default date for dictionary lookups when SetDescription gets none, and the date given to
        /// positions created beneath this one.
        /// </summary>
        public DateTime DocumentDate { get; protected set; }

        /// <summary>
        /// Symbol of this level: the section number, the chapter number or the paragraph symbol,
        /// depending on the class.
        /// </summary>
        public string Number { get; set; }
        /// <summary>
        /// Filled by the SetDescription methods from the classification dictionaries; the + and -
        /// operators copy it from their left operand.
        /// </summary>
        public string Description { get; protected set; }
        /// <summary>
        /// Task kind of this level; TaskKind.Brak on a section or chapter turns off the kind filter
        /// in Sum, and on a paragraph built by the task-kind part it means the source row had no
        /// kind.
        /// </summary>
        public TaskKind Kind { get; set; }
        public string GroupSymbol { get; set; }

        /// <summary>
        /// Razem (pełna wartość pozycji)
        /// </summary>
        public PositionValues Column5 { get; set; }

        /// <summary>
        /// Razem wydatki (6=7+10+11+12+13+14)
        /// </summary>
        public PositionValues Column6 { get; set; }

        /// <summary>
        /// inwestycje razem (7=8+9)
        /// </summary>
        public PositionValues Column7 { get; set; }

        /// <summary>
        /// inwestycje kontynuowane ze środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy (w tym wkłady finansowe krajowe do projektów finansowanych z udziałem środków, o których mowa w art. 5 ust. 1 pkt 3 ustawy oraz płatności na pokrycie ich wydatków kwalifikowanych, a także na pokrycie wydatków niekwalifikowanych tych projektów, płatności na pokrycie wydatków kwalifikowanych realizowanych przez Operatora Programu)
        /// </summary>
        public PositionValues Column8 { get; set; }

        /// <summary>
        /// inwestycje kontynuowane ze środków, o których mowa w art. 5 ust. 1 pkt 1 ustawy o FS (w tym wkłady finansowe krajowe do projektów finansowanych z udziałem środków, o których mowa w art. 5 ust. 1 pkt 3 ustawy o FS oraz płatności na pokrycie ich wydatków kwalifikowanych, a także na pokrycie wydatków niekwalifikowanych tych projektów, płatności na pokrycie wydatków kwalifikowanych realizowanych przez Operatora Programu)
        /// </summary>
        public PositionValues Column9 { get; set; }

        /// <summary>
        /// wydatki bieżące na programy finansowane z udziałem środków unijnych (z wyłączeniem wydatków związanych z obsługą, wdrażaniem i wykonywaniem tych programów), w tym fundusz pracy na programy finansowane z udziałem środków unijnych - suma pozycji 3.1, 3.2.4 oraz 3.3
        /// </summary>
        public PositionValues Column10 { get; set; }

        /// <summary>
        /// pozostałe wydatki bieżące na realizację programów finansowanych z udziałem środków unijnych, o których mowa w art. 276 i art. 276b pkt 1 ustawy o finansach publicznych, w tym w szczególności wydatki bieżące związane z obsługą, wdrażaniem i wykonywaniem tych programów
        /// </summary>
        public PositionValues Column11 { get; set; }

        /// <summary>
        /// odsetki od zobowiązań skarbu państwa
        /// </summary>
        public PositionValues Column12 { get; set; }

        /// <summary>
        /// wpłaty do budżetu Unii Europejskiej
        /// </summary>
        public PositionValues Column13 { get; set; }

        /// <summary>
        /// pozostałe wydatki bieżące
        /// </summary>
        public PositionValues Column14 { get; set; }

        /// <summary>
        /// Razem inne dochody (15=16+18+19)
        /// </summary>
        public PositionValues Column15 { get; set; }

        /// <summary>
        /// środki z budżetu Unii Europejskiej (Fundusze Europejskie) z tytułu płatności końcowej lub pośrednich na realizację projektów i ich wydatków niekwalifikowanych finansowanych z udziałem środków, o których mowa w art. 5 ust. 1 pkt 3 ustawy - w części związanej z inwestycjami realizowanymi z udziałem środków, o których mowa w art. 5 ust. 1 pkt 3 ustawy, w tym wkłady finansowe krajowe do projektów realizowanych w tym zakresie pochodzące z części budżetowej właściwej dla działu „Gospodarka morska i rybołówstwo" oraz Operatora Programu
        /// </summary>
        public PositionValues Column16 { get; set; }

        /// <summary>
        /// w inwestycjach samorządowych - środki inne niż bezzwrotne pochodzące z budżetu Unii Europejskiej
        /// </summary>
        public PositionValues Column17 { get; set; }

        /// <summary>
        /// rządowy program zwalczania przestępczości zorganizowanej i korupcji
        /// </summary>
        public PositionValues Column18 { get; set; }

        /// <summary>
        /// Kolumna 19 - część 4.3, dostępna od budżetu na rok 2019
        /// </summary>
        public PositionValues Column19 { get; set; }

        /// <summary>
        /// Returns the columns in report order, 5 to 18, and adds column 19 only for budget years
        /// after 2018. Example: 2018 gives 14 values, 2019 gives 15.
        /// </summary>
        public IEnumerable<PositionValues> Columns(int budgetYear)
        {
            var cols = new List<PositionValues>();

            cols.Add(Column5);
            cols.Add(Column6);
            cols.Add(Column7);
            cols.Add(Column8);
            cols.Add(Column9);
            cols.Add(Column10);
            cols.Add(Column11);
            cols.Add(Column12);
            cols.Add(Column13);
            cols.Add(Column14);
            cols.Add(Column15);
            cols.Add(Column16);
            cols.Add(Column17);
            cols.Add(Column18);
            
            if (budgetYear > 2018)
            {
                cols.Add(Column19);
            }

            return cols;
        }

        /// <summary>
        /// Replaces each column's value with the matching column of position: a missing column is
        /// created, an existing one is cleared, and the other position's value is then added to it.
        /// Section and chapter Sum use it to copy their computed SummaryRow into their own columns.
        /// </summary>
        public void SetValues(IExpensesPosition position)
        {
            if (Column5.IsNull())
                this.Column5 = new PositionValues();
            else
                this.Column5.Clear();

            this.Column5 += position.Column5;

            if (Column6.IsNull())
                this.Column6 = new PositionValues();
            else
                this.Column6.Clear();

            this.Column6 += position.Column6;

            if (Column7.IsNull())
                this.Column7 = new PositionValues();
            else
                this.Column7.Clear();

            this.Column7 += position.Column7;

            if (Column8.IsNull())
                this.Column8 = new PositionValues();
            else
                this.Column8.Clear();

            this.Column8 += position.Column8;

            if (Column9.IsNull())
                this.Column9 = new PositionValues();
            else
                this.Column9.Clear();

            this.Column9 += position.Column9;

            if (Column10.IsNull())
                this.Column10 = new PositionValues();
            else
                this.Column10.Clear();

            this.Column10 += position.Column10;

            if (Column11.IsNull())
                this.Column11 = new PositionValues();
            else
                this.Column11.Clear();

            this.Column11 += position.Column11;

            if (Column12.IsNull())
                this.Column12 = new PositionValues();
            else
                this.Column12.Clear();

            this.Column12 += position.Column12;

            if (Column13.IsNull())
                this.Column13 = new PositionValues();
            else
                this.Column13.Clear();

            this.Column13 += position.Column13;

            if (Column14.IsNull())
                this.Column14 = new PositionValues();
            else
                this.Column14.Clear();

            this.Column14 += position.Column14;

            if (Column15.IsNull())
                this.Column15 = new PositionValues();
            else
                this.Column15.Clear();

            this.Column15 += position.Column15;

            if (Column16.IsNull())
                this.Column16 = new PositionValues();
            else
                this.Column16.Clear();

            this.Column16 += position.Column16;

            if (Column17.IsNull())
                this.Column17 = new PositionValues();
            else
                this.Column17.Clear();

            this.Column17 += position.Column17;

            if (Column18.IsNull())
                this.Column18 = new PositionValues();
            else
                this.Column18.Clear();

            this.Column18 += position.Column18;

            if (Column19.IsNull())
                this.Column19 = new PositionValues();
            else
                this.Column19.Clear();

            this.Column19 += position.Column19;
        }

        protected ExpensesPositionBase() { }

        /// <summary>
        /// Every derived constructor passes the group service and date through here; the
        /// parameterless constructor leaves both unset.
        /// </summary>
        public ExpensesPositionBase(IParagraphGroupService paragraphGroupService, DateTime documentDate) : this()
        {
            ParagraphGroupService = paragraphGroupService;
            DocumentDate = documentDate;
        }
    }

    /// <summary>
    /// Dział wydatków w budżecie Bestii
    /// </summary>
    public class ExpensesSection : ExpensesPositionBase
    {
        /// <summary>
        /// Chapters of this section, filled by ExpensesTableTaskKindPart.Add; Sum recomputes their
        /// totals.
        /// </summary>
        public List<ExpensesChapter> Items { get; private set; }

        public ExpensesPosition SummaryRow { get; private set; }

        public ExpensesSection(IParagraphGroupService paragraphGroupService, DateTime documentDate) : base(paragraphGroupService, documentDate)
        {
            Items = new List<ExpensesChapter>();
        }

        /// <summary>
        /// Totals every row that passes the task-kind filter and whose section value equals Number,
        /// copies the result into this section's columns, then has each chapter recompute its own
        /// totals from the same rows. Chapters are summed even when expenses is null, in which case
        /// they leave their values untouched.
        /// </summary>
        public void Sum(DocumentChangeAttachmentExpenses expenses)
        {
            var positions = new List<ExpensesPosition>();

            if (expenses.IsNotNull() && expenses.Positions.IsNotNull())
            {
                foreach (var position in expenses.Positions)
                {
                    // The same filter as in the part and the chapter: TaskKind.Brak takes all
                    // rows, and rows without a kind are taken by every task kind.
                    if (Kind == TaskKind.Brak || position.Kind == null || position.Kind.Kind == Kind)
                    {
                        if (!position.Section.IsNull()
                               && !position.Section.Value.IsNull()
                               && position.Section.Value.Equals(Number))
                        {
                            var item = new ExpensesPosition(ParagraphGroupService, DocumentDate)
                            {
                                Number = position.ParagraphSymbol,
                                Paragraph = position.ParagraphValue,
                                Kind = position.Kind.IsNotNull()
                                    ? position.Kind.Kind
                                    : TaskKind.Brak
                            };
                            item.Add(position);
                            positions.Add(item);
                        }
                    }
                }

                // A zeroed start row, so the sum keeps no descriptive fields and only the columns
                // add up.
                SummaryRow = new ExpensesPosition(ParagraphGroupService, DocumentDate).Clear();

                for (var i = 0; i < positions.Count; i++)
                {
                    SummaryRow += positions[i];
                }

                SetValues(SummaryRow);
            }

            foreach (var item in Items)
            {
                item.Sum(expenses);
            }
        }

        /// <summary>
        /// Uses the dictionary's division level, BudgedUnitName.Div, for Number, with DocumentDate
        /// as the default date; the description changes only when non-empty text is found.
        /// </summary>
        public void SetDescription(DateTime? documentDate = null)
        {
            if (!documentDate.HasValue)
            {
                documentDate = DocumentDate;
            }

            var sectionDescription = Plugin.ThisPlugin.ClassificationDictionariesPackageService
                .GetClassificationUnitItem(Number, documentDate.Value, BudgedUnitName.Div);

            if (sectionDescription.IsNotNull() && sectionDescription.Text.IsNotNullOrEmpty())
            {
                Description = sectionDescription.Text.Trim();
            }
        }
    }

    /// <summary>
    /// Tablica wydatków w budżecie Bestii
    /// </summary>
    public class ExpensesTable : List<ExpensesTableTaskKindPart>
    {
        public IParagraphGroupService ParagraphGroupService { get; protected set; }
        /// <summary>
        /// Date from the planning document's header; the parts use the document date of the latest
        /// change instead.
        /// </summary>
        public DateTime DocumentDate { get; protected set; }
        public int BudgetYear { get; protected set; }
        public IGenerateReportFormOptionsExpense Options { get; private set; }

        /// <summary>
        /// Total over all parts, with rows that lack a task kind counted once; set by Sum and null
        /// before.
        /// </summary>
        public ExpensesPosition SummaryRow { get; private set; }

        protected ExpensesTable() { }

        /// <summary>
        /// Reads the date and year from the planning document header, then creates the parts: one
        /// part with TaskKind.Brak when grouping by task kind is off, otherwise one part per chosen
        /// task kind in the chosen order. Each part builds its tree in its own constructor, so the
        /// table is filled once this returns, but totals exist only after Sum; an empty choice of
        /// kinds leaves the table without parts.
        /// </summary>
        public ExpensesTable(IParagraphGroupService paragraphGroupService, ActionCreateUnifiedBudgetFromScratchWizardFormResultType actionType, PlanningDocument document, IGenerateReportFormOptionsExpense options)
        : this()
        {
            Options = options;
            ParagraphGroupService = paragraphGroupService;
            DocumentDate = document.Document.Header.DocumentDate.DateValue;
            BudgetYear = document.Document.Header.BudgedYear.IntValue;

            if (!options.GroupByTaskKindAndParagraphGroupType)
            {
                Add(new ExpensesTableTaskKindPart(TaskKind.Brak, ParagraphGroupService, actionType, document));
            }
            else
            {
                foreach (var taskKind in options.ChoosenTaskKind)
                {
                    Add(new ExpensesTableTaskKindPart(taskKind, ParagraphGroupService, actionType, document));
                }
            }
        }

        /// <summary>
        /// Recomputes each part and adds its SummaryRow into the table total; with no parts the
        /// total stays a zero row.
        /// </summary>
        public void Sum()
        {
            SummaryRow = new ExpensesPosition(ParagraphGroupService, DocumentDate).Clear();

            foreach (var part in this)
            {
                part.Sum();
                SummaryRow += part.SummaryRow;
            }

            // pozycje bez rodzaju zadania występują w każdej części - w sumie tablicy liczone są raz
            if (Count > 1)
            {
                // Rows without a task kind pass the filter of every part, so with N parts each
                // such row was added N times; it is subtracted N - 1 times to leave it once.
                // Example: 3 parts and a kind-less row of 20 put 60 into the total, and
                // subtracting 20 twice leaves 20. Every part holds the same document, so reading
                // it from the first is enough.
                var expenses = this[0].Document.Document.Changes.ExpensesSummaryPositions;

                if (expenses.IsNotNull() && expenses.Positions.IsNotNull())
                    foreach (var position in expenses.Positions)
                        if (position.Kind == null)
                        {
                            // Add fills every column from 5 to 19, so this position needs no Clear
                            // before it is subtracted.
                            var item = new ExpensesPosition(ParagraphGroupService, DocumentDate);
                            item.Add(position);

                            for (var i = 1; i < Count; i++)
                            {
                                SummaryRow -= item;
                            }
                        }
            }
        }
    }

    /// <summary>
    /// Tablica wydatków w budżecie Bestii
    /// </summary>
    public class ExpensesTableTaskKindPart
    {
        /// <summary>
        /// Change document with the latest effective date; its document date becomes the date of
        /// every position this part creates.
        /// </summary>
        private DocumentChange lastChange;
        /// <summary>
        /// Summary rows of the document's changes; Sum reads them again from the document each time
        /// it runs.
        /// </summary>
        private DocumentChangeAttachmentExpenses expenses;
        protected IParagraphGroupService paragraphIcomeGroupService;
        protected DateTime documentDate;
        protected int budgetYear;

        public PlanningDocument Document { get; private set; }
        /// <summary>
        /// Task kind this part filters on; TaskKind.Brak turns the filter off.
        /// </summary>
        public TaskKind Kind { get; private set; }

        /// <summary>
        /// Sections built in the constructor through Add; Sum recomputes their totals.
        /// </summary>
        public List<ExpensesSection> Items { get; private set; }

        /// <summary>
        /// Total of all rows passing this part's kind filter; null until Sum finds expenses with
        /// positions.
        /// </summary>
        public ExpensesPosition SummaryRow { get; private set; }

        protected ExpensesTableTaskKindPart()
        {
            Items = new List<ExpensesSection>();
        }

        /// <summary>
        /// Builds the section, chapter and paragraph tree from the summary rows that pass the kind
        /// filter, letting Add drop rows by action type. Max throws when the document has no change
        /// documents, so at least one must be present.
        /// </summary>
        public ExpensesTableTaskKindPart(TaskKind kind, IParagraphGroupService paragraphIcomeGroupService, ActionCreateUnifiedBudgetFromScratchWizardFormResultType actionType, PlanningDocument document) : this()
        {
            this.Kind = kind;
            this.paragraphIcomeGroupService = paragraphIcomeGroupService;
            this.Document = document;

            // When several changes share the latest effective date, the first of them in list
            // order is taken.
            var maxDate = document.Document.Changes.Documents.Max(x => x.Header.EffectiveDate.DateValue);

            this.lastChange = document.Document.Changes.Documents.Where(x => x.Header.EffectiveDate.DateValue.Equals(maxDate)).FirstOrDefault();

            // Positions and dictionary lookups in this part use the last change's document date,
            // not the planning document's header date.
            this.documentDate = lastChange.Header.DocumentDate.DateValue;
            this.budgetYear = document.Document.Header.BudgedYear.IntValue;

            expenses = document.Document.Changes.ExpensesSummaryPositions;

            if (expenses.IsNotNull())
                if (expenses.Positions.IsNotNull())
                    foreach (var position in expenses.Positions)
                        if (kind == TaskKind.Brak || position.Kind == null || position.Kind.Kind == kind)
                        {
                            Add(position, actionType, documentDate);
                        }
        }

        /// <summary>
        /// Totals every row that passes the kind filter into SummaryRow, then has each section
        /// total its own rows. The action-type check in Add is not applied here, so the totals
        /// cover all matching rows, whether or not Add placed them in Items.
        /// </summary>
        public void Sum()
        {
            this.expenses = Document.Document.Changes.ExpensesSummaryPositions;

            var summationPositions = new List<ExpensesPosition>();

            if (expenses.IsNotNull())
                if (expenses.Positions.IsNotNull())
                {
                    foreach (var position in expenses.Positions)
                        if (Kind == TaskKind.Brak || position.Kind == null || position.Kind.Kind == Kind)
                        {
                            // The descriptive fields filled here do not reach SummaryRow, because
                            // + keeps those of its left operand, the zeroed start row.
                            var item = new ExpensesPosition(paragraphIcomeGroupService, documentDate)
                            {
                                Number = position.ParagraphSymbol,
                                Paragraph = position.ParagraphValue,
                                Kind = position.Kind.IsNotNull()
                                    ? position.Kind.Kind
                                    : TaskKind.Brak,
                                TaskName = position.TaskName.IsNotNull() ? position.TaskName.Value : null,
                                Chapter = position.Chapter.IsNotNull() ? position.Chapter.Value : null,
                                Section = position.Section.IsNotNull() ? position.Section.Value : null,
                                GroupSymbol = position.Group.IsNotNull() ? position.Group.Value : null
                            };
                            item.Add(position);
                            summationPositions.Add(item);
                        }

                    SummaryRow = new ExpensesPosition(paragraphIcomeGroupService, documentDate).Clear();

                    for (var i = 0; i < summationPositions.Count; i++)
                    {
                        SummaryRow += summationPositions[i];
                    }
                }

            // Sections receive the rows read above; with null expenses they and their chapters
            // keep their earlier totals.
            foreach (var section in Items)
            {
                section.Sum(expenses);
            }
        }

        /// <summary>
        /// Files one source row into the tree, creating its section, chapter and paragraph the
        /// first time they appear and merging the row into an existing paragraph otherwise. Rows
        /// ruled out by the action type return before anything is created, so no section or chapter
        /// is made for them.
        /// </summary>
        private void Add(DocumentChangeGroupedPosition position, ActionCreateUnifiedBudgetFromScratchWizardFormResultType actionType, DateTime documentDate)
        {
            #region Odpowiednie wiersze do sumowania

            // Last keeps only rows changed by the latest amending document; a row is dropped only
            // when that flag is false.
            if (actionType == ActionCreateUnifiedBudgetFromScratchWizardFormResultType.Last)
            {
                if (position.ModifiedByLastAmendingDocument == false)
                {
                    return;
                }
            }
            else if (actionType == ActionCreateUnifiedBudgetFromScratchWizardFormResultType.All)
            {
                // All keeps rows whose value changed; a row with equal before and after values is
                // dropped. Any other action type keeps every row.
                if (position.ValueBefore.Equals(position.ValueAfter))
                {
                    return;
                }
            }
            else
            {
                // nie powinno wystąpić (wyjątki w tym zakresie powinny być obsłużone w warstwie prezentacji)
            }

            #endregion

            // Sections are matched by number alone; position.Section and position.Chapter are read
            // here without a null check, so every row reaching this point needs both.
            var division = this.Items.Where(x => x.Number.Equals(position.Section.Value)).FirstOrDefault();

            if (division.IsNull())
            {
                division = new ExpensesSection(paragraphIcomeGroupService, documentDate)
                {
                    Number = position.Section.Value,
                    Kind = this.Kind
                };
                // The section's description is looked up once, when the section is created, at
                // this part's date.
                division.SetDescription(documentDate);
                this.Items.Add(division);
            }

            // Chapters are matched on chapter and section number together.
            var chapter = division.Items.Where(x => x.Number.Equals(position.Chapter.Value) && x.Section.Equals(position.Section.Value)).FirstOrDefault();

            if (chapter.IsNull())
            {
                chapter = new ExpensesChapter(paragraphIcomeGroupService, documentDate)
                {
                    Number = position.Chapter.Value,
                    Kind = this.Kind,
                    Section = division.IsNotNull() ? division.Number : string.Empty
                };
                chapter.SetDescription(documentDate);
                division.Items.Add(chapter);
            }

            // Paragraphs are matched on paragraph symbol, section and chapter, so two rows sharing
            // all three are merged into one paragraph even when their task kind or group differs.
            var paragraph = chapter.Items.Where(x => x.Number.Equals(position.ParagraphSymbol) && x.Section.Equals(position.Section.Value) && x.Chapter.Equals(position.Chapter.Value)).FirstOrDefault();

            if (paragraph.IsNull())
            {
                paragraph = new ExpensesPosition(paragraphIcomeGroupService, documentDate)
                {
                    Number = position.ParagraphSymbol,
                    Paragraph = position.ParagraphValue,
                    Kind = position.Kind != null ? position.Kind.Kind : TaskKind.Brak,
                    Chapter = chapter.IsNotNull() ? chapter.Number : string.Empty,
                    Section = division.IsNotNull() ? division.Number : string.Empty,
                    GroupSymbol = position.Group.IsNotNull() ? position.Group.Value : string.Empty,
                    TaskName = position.TaskName.IsNotNull() ? position.TaskName.Value : string.Empty
                };

                paragraph.SetDescription(documentDate);
                // The description is set first, then Add fills the columns from this first row.
                paragraph.Add(position);
                chapter.Items.Add(paragraph);
            }
            else
            {
                // The further row is turned into a position of its own and then added to the
                // existing paragraph.
                var position_ = new ExpensesPosition(paragraphIcomeGroupService, documentDate)
                {
                    Number = position.ParagraphSymbol,
                    Paragraph = position.ParagraphValue,
                    Kind = position.Kind != null ? position.Kind.Kind : TaskKind.Brak,
                    Chapter = chapter.IsNotNull() ? chapter.Number : string.Empty,
                    Section = division.IsNotNull() ? division.Number : string.Empty,
                    GroupSymbol = position.Group.IsNotNull() ? position.Group.Value : string.Empty,
                    TaskName = position.TaskName.IsNotNull() ? position.TaskName.Value : string.Empty
                };

                position_.SetDescription(documentDate);
                position_.Add(position);
                // The + operator returns a new instance, so the list slot must be replaced;
                // reassigning the local alone would leave the old paragraph in Items. The merged
                // paragraph keeps the fields of the first row, since + copies them from its left
                // operand. Example: rows of 100 and 30 under one paragraph give Column5 = 130.
                var paragraphIndex = chapter.Items.IndexOf(paragraph);
                paragraph += position_;
                chapter.Items[paragraphIndex] = paragraph;
            }
        }
    }
}
