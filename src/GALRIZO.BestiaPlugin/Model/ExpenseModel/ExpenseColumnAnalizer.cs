/*
 * Builds one budget position's expense summary row by splitting its amount across report columns.
 * GetPositionRecordSummary asks ExpenseColumnFactory for one column per report column number. The
 * factory pairs the position with a rule group that carries the position's budget year and
 * attachment type. Each ExpenseColumnRuled then returns the whole position value when its rule
 * accepts the position, and 0 otherwise. Columns are evaluated independently, so a position
 * accepted by two rules counts in both.
 */
using System;
using GALRIZO.BestiaPlugin.Abstraction;
using GALRIZO.BestiaPlugin.Attributes;
using GALRIZO.BestiaPlugin.Utils;


namespace GALRIZO.BestiaPlugin.Model.ExpenseModel
{
    public class ExpenseColumnAnalizer
    {
        /// <summary>
        /// Only the position constructor sets this. The parameterless constructor leaves it null,
        /// and GetPositionRecordSummary needs it.
        /// </summary>
        BudgedPosition budgedPosition;
        IExpenseColumnFactory columnFactory;
        /// <summary>
        /// There is one record per analyzer: every call to GetPositionRecordSummary overwrites the
        /// same fields and returns this same instance.
        /// </summary>
        private ExpensePositionColumnSum summaryRecord;

        public ExpenseColumnAnalizer()
        {
            summaryRecord = new ExpensePositionColumnSum();
            columnFactory = new ExpenseColumnFactory();

        }
        public ExpenseColumnAnalizer(BudgedPosition budgedPosition) : this()
        {
            this.budgedPosition = budgedPosition;

        }


        public ExpensePositionColumnSum GetPositionRecordSummary()
        {
            // Factory numbers run one above the summary field numbers: 8 fills ColumnValue_7 and
            // so on up to 19, which fills ColumnValue_18. Factory number 15 is skipped, so
            // ColumnValue_14 and any other field not assigned here keeps whatever it held.
            summaryRecord.ColumnValue_4_Plan = budgedPosition.Value;

            //kolumna 7
            var jst = columnFactory.GetRuledColumn(8, this.budgedPosition);


            // Example: a position worth 1000 whose group the column-7 rule accepts gets
            // ColumnValue_7_Wynagrodzenia = 1000; if the rule rejects it, the field gets 0.
            summaryRecord.ColumnValue_7_Wynagrodzenia = jst.GetValue();

            //kolumna 8
            var kolUmna8_Stat = columnFactory.GetRuledColumn(9, this.budgedPosition);
            summaryRecord.ColumnValue_8_Statutowe = kolUmna8_Stat.GetValue();

            //kolumna 9
            var kolUmna9_Dotacje = columnFactory.GetRuledColumn(10, this.budgedPosition);
            summaryRecord.ColumnValue_9_Dotacje = kolUmna9_Dotacje.GetValue();

            //kolumna 10
            var kolUmna10_Swiadczenia = columnFactory.GetRuledColumn(11, this.budgedPosition);
            summaryRecord.ColumnValue_10_Swiadczenia = kolUmna10_Swiadczenia.GetValue();

            //kolumna 11
            var kolUmna11_Programy = columnFactory.GetRuledColumn(12, this.budgedPosition);
            summaryRecord.ColumnValue_11_WydatkiNaProgramy = kolUmna11_Programy.GetValue();

            //kolumna 12
            var kolumna12Poreczenia = columnFactory.GetRuledColumn(13, budgedPosition);
            summaryRecord.ColumnValue_12_Poreczenia = kolumna12Poreczenia.GetValue();

            //kolumna 13
            var kolumna13Dlug = columnFactory.GetRuledColumn(14, budgedPosition);
            summaryRecord.ColumnValue_13_ObslugaDlugu = kolumna13Dlug.GetValue();


            var kolumna15_Invest = columnFactory.GetRuledColumn(16, budgedPosition);
            summaryRecord.ColumnValue_15_Inwestycje = kolumna15_Invest.GetValue();

            var kolumna16_invest = columnFactory.GetRuledColumn(17, budgedPosition);
            summaryRecord.ColumnValue_16_InwestycjeNaProgramy = kolumna16_invest.GetValue();

            var kolumna17_Akcje = columnFactory.GetRuledColumn(18, budgedPosition);
            summaryRecord.ColumnValue_17_AkcjeUdzialy = kolumna17_Akcje.GetValue();

            var kolumna18_Wkla = columnFactory.GetRuledColumn(19, budgedPosition);
            summaryRecord.ColumnValue_18_Wklady = kolumna18_Wkla.GetValue();


            return this.summaryRecord;
        }
    }

    public class ExpenseColumnFactory : IExpenseColumnFactory
    {


        /// <summary>
        /// Creates a fresh rule and column on every call, so no evaluation result is shared between
        /// calls. The rule's class name carries a number one below columnNumber; for example, 8
        /// gives RuleColumn7_B1WIP.
        /// </summary>
        public ExpenseColumnRuled GetRuledColumn(int columnNumber, IBudgedPositonBase position)
        {
            var _attachementType = position.AttachmentType;
            var _budgetYear = position.BudgetYear;
            ExpenseColumnRuled expenseColumn;
            switch (columnNumber)
            {
                case 8:
                    expenseColumn = new ExpenseColumnRuled(position, new RuleColumn7_B1WIP() { BudgetYear = _budgetYear, AttachmentType = _attachementType });
                    break;
                case 9:
                    expenseColumn = new ExpenseColumnRuled(position, new RuleColumn8_B1PZB() { BudgetYear = _budgetYear, AttachmentType = _attachementType });
                    break;
                case 10:
                    expenseColumn = new ExpenseColumnRuled(position, new RuleColumn9_B2DOT() { BudgetYear = _budgetYear, AttachmentType = _attachementType });
                    break;
                case 11:
                    expenseColumn = new ExpenseColumnRuled(position, new RuleColumn10_B3SOF() { BudgetYear = _budgetYear, AttachmentType = _attachementType });
                    break;
                case 12:
                    expenseColumn = new ExpenseColumnRuled(position, new RuleColumn11_B4SUZ() { BudgetYear = _budgetYear, AttachmentType = _attachementType });
                    break;
                case 13:
                    expenseColumn = new ExpenseColumnRuled(position, new RuleColumn12_B5PGW() { BudgetYear = _budgetYear, AttachmentType = _attachementType });
                    break;
                case 14:
                    expenseColumn = new ExpenseColumnRuled(position, new RuleColumn13_B6DLG() { BudgetYear = _budgetYear, AttachmentType = _attachementType });
                    break;
                case 16:
                    expenseColumn = new ExpenseColumnRuled(position, new RuleColumn15_M1IUZ_M1IWL() { BudgetYear = _budgetYear, AttachmentType = _attachementType });
                    break;
                case 17:
                    expenseColumn = new ExpenseColumnRuled(position, new RuleColumn16_M1IUZ() { BudgetYear = _budgetYear, AttachmentType = _attachementType });
                    break;
                case 18:
                    expenseColumn = new ExpenseColumnRuled(position, new RuleColumn17_M2ZAU() { BudgetYear = _budgetYear, AttachmentType = _attachementType });
                    break;
                case 19:
                    expenseColumn = new ExpenseColumnRuled(position, new RuleColumn18_M3WSP() { BudgetYear = _budgetYear, AttachmentType = _attachementType });
                    break;


                // Number 15, and any number outside 8 to 19, has no rule and raises a general
                // Exception.
                default:
                    throw new Exception("Brak definicji dla podanego numeru kolumnu");



            }
            return expenseColumn;
        }
    }

    public class ExpenseColumnRuled : ExpenseColumnBase
    {
        public IBudgedPositonBase BudgedPosition { get; }
        public IRuleGroup RuleGroup { get; }
        /// <summary>
        /// Caches the rule's answer so that IsPositionInGroup runs at most once per column
        /// instance. Later changes to the position are not seen by this instance.
        /// </summary>
        bool? isInColumn;

        public ExpenseColumnRuled(IBudgedPositonBase position, IRuleGroup rulegroup)
        {

            this.RuleGroup = rulegroup;
            this.BudgedPosition = position;

        }


        /// <summary>
        /// The first call evaluates RuleGroup.IsPositionInGroup and stores the result; later calls
        /// return the stored value.
        /// </summary>
        public bool IsInColumn()
        {
            if (isInColumn.HasValue)
                return isInColumn.Value;

            isInColumn = RuleGroup.IsPositionInGroup(this.BudgedPosition);
            if (!isInColumn.HasValue)
                return false;

            return isInColumn.Value;
        }

        /// <summary>
        /// All-or-nothing: the column gets the full position value when the rule accepts the
        /// position, never a share of it, and 0 otherwise.
        /// </summary>
        public override decimal GetValue()
        {
            if (IsInColumn())
            {
                return this.BudgedPosition.Value;
            }
            else
            {
                return 0;
            }
        }
    }
}
