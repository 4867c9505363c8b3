/*
 * Maps the element kind of a report part to the generator that renders it, passing the part's
 * positions to the generator's constructor. Revenue, Expenditaries and RevenueExpenditaries all
 * share one generator type, so they differ only in the positions supplied. Any other kind,
 * including BudgedText and None, falls through the switch, and the caller receives null.
 */
namespace GALRIZO.BestiaPlugin.ReportsBudged.Service.WizardHTMLWordAddIn
{
    using GALRIZO.BestiaPlugin.Enums;
    using GALRIZO.BestiaPlugin.Model.BudgedCreator;
    using GALRIZO.BestiaPlugin.ReportsBudged.Service.AlcoholReport;
    using GALRIZO.BestiaPlugin.ReportsBudged.Service.AssignedTaskReport;
    using GALRIZO.BestiaPlugin.ReportsBudged.Service.CapitalExpenditure;
    using GALRIZO.BestiaPlugin.ReportsBudged.Service.ExpenseReports.Vertical;
    using GALRIZO.BestiaPlugin.ReportsBudged.Service.IncomeReports;
    using GALRIZO.BestiaPlugin.ReportsBudged.Service.RevenuesExpenditures;
    using GALRIZO.BestiaPlugin.Service;
    using GALRIZO.BestiaPlugin.Service.ExpenseReports;

    public class BudgedReportWizardFactory : IBudgedReportWizardFactory
    {
        public IWizardReportServiceGenerator GetReportGenerator(CreatorReportPart reportPart)
        {
            // Stays null when no case matches, because the switch has no default branch.
            IWizardReportServiceGenerator generator = null;
            switch (reportPart.ReportElement)
            {
                case BudgedCreatorReportElement.AlcoholPrograme:
                    {
                        generator = new ReportServiceAlcohol(reportPart.Positions);
                        break;
                    }

                case BudgedCreatorReportElement.AssignedTaskVariantII:
                    {
                        generator = new ReportServiceTaskAssignedVariantII(reportPart.Positions);
                        break;
                    }

                case BudgedCreatorReportElement.AssignedTaskExpense:
                    {
                        // Assigned-task expense uses the vertical expense generator, while plain
                        // Expense below uses ExpenseReportService.
                        generator = new ExpenseReportVerticalServiceTaskAssigned(reportPart.Positions);
                        break;
                    }

                case BudgedCreatorReportElement.AssignedTaskIncome:
                    {
                        generator = new ReportServiceIncomeTaskAssigned(reportPart.Positions);
                        break;
                    }

                case BudgedCreatorReportElement.CapitalExpenditures:
                    {
                        generator = new ReportServiceCapitalExpendituries(reportPart.Positions);
                        break;
                    }

                case BudgedCreatorReportElement.Expense:
                    {
                        generator = new ExpenseReportService(reportPart.Positions);
                        break;
                    }

                case BudgedCreatorReportElement.Income:
                    {
                        generator = new ReportServiceIncome(reportPart.Positions);
                        break;
                    }

                case BudgedCreatorReportElement.RevenueExpenditaries:
                    {
                        generator = new ReportServiceRevenueExpenditaries(reportPart.Positions);
                        break;
                    }

                case BudgedCreatorReportElement.Revenue:
                    {
                        // The generator gets no indication of which of the three kinds was
                        // requested, so only the positions of the part distinguish Revenue from
                        // Expenditaries and RevenueExpenditaries.
                        generator = new ReportServiceRevenueExpenditaries(reportPart.Positions);
                        break;
                    }

                case BudgedCreatorReportElement.Expenditaries:
                    {
                        generator = new ReportServiceRevenueExpenditaries(reportPart.Positions);
                        break;
                    }
            }

            // Null here means the element kind has no wizard generator.
            return generator;
        }
    }
}
