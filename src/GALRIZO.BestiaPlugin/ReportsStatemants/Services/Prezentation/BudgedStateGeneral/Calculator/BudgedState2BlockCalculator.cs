/*
 * Turns statement positions into three rows of a budget realization summary: a general total, its
 * current part and its asset part. BudgedStateIncomeExpense2Calculator2 takes its sums from an
 * IBudgedStateFilterIncomeExpense, so the same code serves both the income and the expense
 * filters. It gets every percentage from DecimalPercentageCalculatorService, and
 * BudgedRealizationModel carries the three rows back.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.BudgedStateGeneral.Calculator
{
    public class BudgedRealizationModel
    {
        public GeneralReportModelItem GenralRow { get; set; }
        public GeneralReportModelItem CurrentRow { get; set; }
        public GeneralReportModelItem AssetsRow { get; set; }
    }
    public class BudgedStateIncomeExpense2Calculator2
    {
        private DecimalPercentageCalculatorService percentageCalculator;
        private IBudgedStateFilterIncomeExpense filter;
        public BudgedStateIncomeExpense2Calculator2(IBudgedStateFilterIncomeExpense filter)
        {
            percentageCalculator = new DecimalPercentageCalculatorService();
            this.filter = filter;
        }
        public BudgedRealizationModel GetModel(List<StatementPosition> attachmentGroupRB_Nds)
        {
            var result = new BudgedRealizationModel();
            var generalRowModel = new GeneralReportModelItem();
            result.GenralRow = generalRowModel;
            generalRowModel.Name = filter.GetGeneralName;

            //Pozycje ogółem
            decimal planCurrent = filter.GetCurrentPlanSumm(attachmentGroupRB_Nds);
            decimal planAsset = filter.GetAssetPlanSumm(attachmentGroupRB_Nds);
            // The general plan and execution come from the filter's own general sums rather than
            // from adding current and asset, so the three rows need not add up.
            generalRowModel.Plan = filter.SumOfPlanGeneral(attachmentGroupRB_Nds);
            decimal execCurrent = filter.GetCurrentExecutionSumm(attachmentGroupRB_Nds);
            decimal execAsset = filter.GetAssetExecutionSumm(attachmentGroupRB_Nds);
            generalRowModel.Execution = filter.SumExecutionGeneral(attachmentGroupRB_Nds);
            // Percentages pass the part first and the base second; here that is execution against
            // plan.
            generalRowModel.ExecutionPercent = percentageCalculator.CalculatePercent(generalRowModel.Execution, generalRowModel.Plan);


            //pozycje biezące
            var currentRowModel = new GeneralReportModelItem();
            result.CurrentRow = currentRowModel;
            // Row names are literal here and differ from the dash-prefixed defaults in
            // GeneralStateRowsNameModel.
            currentRowModel.Name = "bieżące";
            currentRowModel.Plan = planCurrent;
            currentRowModel.Execution = execCurrent;
            currentRowModel.ExecutionPercent = percentageCalculator.CalculatePercent(currentRowModel.Execution, currentRowModel.Plan);
            // PercentGeneral is the row's execution against the general execution. With general
            // execution 80 and current execution 60, the call is CalculatePercent(60, 80). The
            // general row gets no PercentGeneral.
            currentRowModel.PercentGeneral = percentageCalculator.CalculatePercent(currentRowModel.Execution, generalRowModel.Execution);

            //pozycje majatkowe

            var AssetsRowModel = new GeneralReportModelItem();
            result.AssetsRow = AssetsRowModel;
            AssetsRowModel.Name = "majątkowe";
            AssetsRowModel.Plan = planAsset;
            AssetsRowModel.Execution = execAsset;
            AssetsRowModel.ExecutionPercent = percentageCalculator.CalculatePercent(AssetsRowModel.Execution, AssetsRowModel.Plan);
            AssetsRowModel.PercentGeneral = percentageCalculator.CalculatePercent(AssetsRowModel.Execution, generalRowModel.Execution);
            return result;
        }
    }
}
