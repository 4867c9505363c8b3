/*
 * Sums the plan (PL) and execution (WW) amounts of statement positions into the columns of one
 * expense report row. The constructor fills the columns in a fixed order. Column 5 is the total of
 * all positions, column 15 sums the positions flagged for it, column 6 is 5 minus 15, and columns
 * 10 to 14 are summed from their own flags. Columns 7 and 9 are derived on each call from those
 * stored values. Columns 8, 16, 17 and 18 are filtered and summed again from the current positions
 * list on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ExpensesStatement.ExpenseAdvanced
{
    public class ExpenseAdvRowCalculator
    {

        private ExpRowVal column_6_currentExpenseValues;
        private ExpRowVal column10;
        private ExpRowVal column11;
        private ExpRowVal column12;
        private ExpRowVal column13;
        private ExpRowVal column14;

        private ExpRowVal column_15_Assets = new ExpRowVal();
        private ExpRowVal column_5_General = new ExpRowVal();

        public List<Model.StatementPosition> positions { get; set; }


       
        private List<GALRIZO.BestiaPlugin.Model.Config.ParagrafGroupMappingItem> paragraphOptions;

        /// <summary>
        /// An empty list gives zero in every column, and a null list throws on the first Sum.
        /// Because positions is publicly settable, replacing it later changes only the columns that
        /// are computed on demand, not the ones stored here.
        /// </summary>
        public ExpenseAdvRowCalculator(List<Model.StatementPosition> positions)
        {
            this.positions = positions;


            // The plan and Execution properties hold the same totals as column 5. They are
            // decimals, so setting them later doesn't change column_5_General.
            plan = positions.Sum(PlanValueFieldFunc());
            Execution = positions.Sum(ExecutionFieldFunc());

            column_5_General.Plan = plan;
            column_5_General.Execution = Execution;

            // This must run before GetCurrentExpense, which subtracts column 15 from column 5.
            CalululateAssetValues(positions);

            column_6_currentExpenseValues = GetCurrentExpense();
            // Columns 10 to 14 must be set here because GetColumn7 reads all five fields and would
            // fail on a null one.
            column10 = CalculateColumn10GrandsCurentTast();
            column11 = CalculateColumn11();
            column12 = CalculateColumn12();
            column13 = CalculateColumn13();
            column14 = CalculateColumn14();
        }

        /// <summary>
        /// The chained constructor finishes every column calculation before paragraphOptions is
        /// assigned, so none of those calculations sees it.
        /// </summary>
        public ExpenseAdvRowCalculator(List<Model.StatementPosition> positions, List<GALRIZO.BestiaPlugin.Model.Config.ParagrafGroupMappingItem> paragraphOptions) : this(positions)
        {
            this.paragraphOptions = paragraphOptions;
        }

        private void CalululateAssetValues(List<Model.StatementPosition> positions)
        {
            column_15_Assets.Execution = positions.Where(p => p.IsPositionInColumn15()).Sum(ExecutionFieldFunc());
            column_15_Assets.Plan = positions.Where(p => p.IsPositionInColumn15()).Sum(PlanValueFieldFunc());
        }

       

        public ExpRowVal GetColumn5()
        {
            return column_5_General;
        }

        public ExpRowVal GetColumn6Current()
        {
            return column_6_currentExpenseValues;
        }

        /// <summary>
        /// Column 6 is the total minus assets, for example plan 100 minus asset plan 30 gives 70.
        /// </summary>
        private ExpRowVal GetCurrentExpense()
        {
            return new ExpRowVal()
            {
                Execution = column_5_General.Execution - column_15_Assets.Execution,
                Plan = column_5_General.Plan - column_15_Assets.Plan,
            };
        }

        /// <summary>
        /// Column 6 minus the sum of columns 10 to 14, computed separately for plan and execution.
        /// For example, column 6 plan 70 with columns 10 to 14 summing to 20 gives 50.
        /// </summary>
        public ExpRowVal GetColumn7()
        {
            ExpRowVal value = new ExpRowVal();
            List<ExpRowVal> columns = new List<ExpRowVal>() { column10, column11, column12, column13, column14 };
            var columnPlan = columns.Sum(a => a.Plan);
            var columnExecution = columns.Sum(a => a.Execution);
            value.Execution = column_6_currentExpenseValues.Execution - columnExecution;
            value.Plan = column_6_currentExpenseValues.Plan - columnPlan;

            return value;
        }

        /// <summary>
        /// This is recomputed from the positions list on every call rather than stored.
        /// </summary>
        public ExpRowVal GetColumn8()
        {
            return new ExpRowVal()
            {
                Plan = this.positions.Where(p => p.IsPositionIn8Column()).Sum(PlanValueFieldFunc()),
                Execution = this.positions.Where(p => p.IsPositionIn8Column()).Sum(ExecutionFieldFunc())
            };
        }

        /// <summary>
        /// Column 7 minus column 8, recomputing both on each call. For example, column 7 plan 50
        /// minus column 8 plan 15 gives 35.
        /// </summary>
        public ExpRowVal GetColumn9()
        {
            ExpRowVal result = new ExpRowVal();
            ExpRowVal column7 = GetColumn7();
            ExpRowVal column8 = GetColumn8();

            result.Plan = column7.Plan - column8.Plan;
            result.Execution = column7.Execution - column8.Execution;
            return result;
        }

        public ExpRowVal GetColumn10GrandsCurrentTask()
        {
            return column10;
        }

        private ExpRowVal CalculateColumn10GrandsCurentTast()
        {
            return new ExpRowVal()
            {
                Plan = this.positions.Where(p => p.IsPositionInColumn10()).Sum(PlanValueFieldFunc()),
                Execution = this.positions.Where(p => p.IsPositionInColumn10()).Sum(ExecutionFieldFunc())
            };
        }

        public ExpRowVal GetColumn_11()
        {
            return column11;
        }

        private ExpRowVal CalculateColumn11()
        {
            return new ExpRowVal()
            {
                Plan = this.positions.Where(p => p.IsPositionInColumn11()).Sum(PlanValueFieldFunc()),
                Execution = this.positions.Where(p => p.IsPositionInColumn11()).Sum(ExecutionFieldFunc())
            };
        }

        public ExpRowVal GetColumn_12()
        {
            return column12;
        }

        private ExpRowVal CalculateColumn12()
        {
            return new ExpRowVal()
            {
                Plan = this.positions.Where(p => p.IsPositionInColumn12()).Sum(PlanValueFieldFunc()),
                Execution = this.positions.Where(p => p.IsPositionInColumn12()).Sum(ExecutionFieldFunc())
            };
        }

        public ExpRowVal GetColumn_13()
        {
            return column13;
        }

        private ExpRowVal CalculateColumn13()
        {
            return new ExpRowVal()
            {
                Plan = this.positions.Where(p => p.IsPositionInColumn13()).Sum(PlanValueFieldFunc()),
                Execution = this.positions.Where(p => p.IsPositionInColumn13()).Sum(ExecutionFieldFunc())
            };
        }

        public ExpRowVal GetColumn_14()
        {
            return column14;
        }

        private ExpRowVal CalculateColumn14()
        {
            return new ExpRowVal()
            {
                Plan = this.positions.Where(p => p.IsPositionInColumn14()).Sum(PlanValueFieldFunc()),
                Execution = this.positions.Where(p => p.IsPositionInColumn14()).Sum(ExecutionFieldFunc())
            };
        }

        /// <summary>
        /// Columns 16, 17 and 18 are not used by any other column. They are summed from the current
        /// positions on each call.
        /// </summary>
        public ExpRowVal GetColumn_16()
        {
            return new ExpRowVal()
            {
                Plan = this.positions.Where(p => p.IsPositionInColumn16()).Sum(PlanValueFieldFunc()),
                Execution = this.positions.Where(p => p.IsPositionInColumn16()).Sum(ExecutionFieldFunc())
            };
        }

        public ExpRowVal GetColumn_17()
        {
            return new ExpRowVal()
            {
                Plan = this.positions.Where(p => p.IsPositionInColumn17()).Sum(PlanValueFieldFunc()),
                Execution = this.positions.Where(p => p.IsPositionInColumn17()).Sum(ExecutionFieldFunc())
            };
        }

        public ExpRowVal GetColumn_18()
        {
            return new ExpRowVal()
            {
                Plan = this.positions.Where(p => p.IsPositionInColumn18()).Sum(PlanValueFieldFunc()),
                Execution = this.positions.Where(p => p.IsPositionInColumn18()).Sum(ExecutionFieldFunc())
            };
        }

        public ExpRowVal GetColumn15Assets()
        {
            return column_15_Assets;
        }

        /// <summary>
        /// Every column takes execution from WW and plan from PL through these two selectors, so
        /// changing a source field here changes all columns at once.
        /// </summary>
        private static Func<Model.StatementPosition, decimal> ExecutionFieldFunc()
        {
            return a => a.WW;
        }

        private static Func<Model.StatementPosition, decimal> PlanValueFieldFunc()
        {
            return a => a.PL;
        }

        public decimal plan { get; set; }

        public decimal Execution { get; set; }
    }
}
