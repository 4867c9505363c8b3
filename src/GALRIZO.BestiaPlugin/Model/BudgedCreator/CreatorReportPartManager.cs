/*
 * Builds a CreatorReportPart for a requested budget report element from three sources: saved
 * creator options, the budget source service and a per-element configuration control.
 * GetReportPart starts from a part marked for generation. It copies title, paragraph flag and
 * output kind from the matching option only when options are enabled, then pulls positions from
 * the source service. Finally it creates the element's control through ConfigurationControlFactory
 * and hands it those positions. ConfigurationControlFactory maps element values to new control
 * instances and returns null for values it has no case for.
 */
using GALRIZO.BestiaPlugin.ReportsBudged.Service;
using GALRIZO.BestiaPlugin.Enums;
using System.Collections.Generic;
using GALRIZO.BestiaPlugin.Controls.Reports;
using GALRIZO.BestiaPlugin.Model.Config;

namespace GALRIZO.BestiaPlugin.Model.BudgedCreator
{
    public class CreatorReportPartManager
    {
        /// <summary>
        /// Source service shared by every part this manager builds; it supplies the positions per
        /// element and the free-text attachment.
        /// </summary>
        private BudgedCreatorSourceService sourceData;
       
        private ConfigurationControlFactory configurationControlCreator;

        public ICreatorOptionsConfiguration CreatorOptionsConfig { get; set; }

        public CreatorReportPartManager(BudgedCreatorSourceService sourceService, ICreatorOptionsConfiguration creatorOptions)
        {
            sourceData = sourceService;
            CreatorOptionsConfig = creatorOptions;
            this.configurationControlCreator = new ConfigurationControlFactory();
        }
        public CreatorReportPart GetReportPart(BudgedCreatorReportElement reportelement)
        {


            var report = new CreatorReportPart() { ReportElement = reportelement, Generate = true, ContainsSourceToGenerateElement = false };

            // Options are consulted only when a configuration exists and is enabled; otherwise the
            // part keeps the defaults it was created with.
            if (CreatorOptionsConfig!=null && CreatorOptionsConfig.IsConfigurationEnabled)
            {
                ICreatorReportPartOption reportOption = CreatorOptionsConfig.GetOptionForReportElement(reportelement.ToString());
                if (reportOption!=null)
                {
                    report.OptionalTitle = reportOption.OptionalTitle;
                    report.GenerateAsParagraph = reportOption.GenerateAsParagraph;
                    report.GenerateOutputKind = reportOption.GenerateOutputKind;                    
                }
            }
            // Only the enum's zero value takes the source service's text attachment, and a
            // non-empty attachment alone marks that part as having source, even with no positions.
            if (reportelement== default(BudgedCreatorReportElement) && string.IsNullOrEmpty(sourceData.TextAttachment)==false)
            {
                report.ContainsSourceToGenerateElement = true;
                report.TextAttachment = sourceData.TextAttachment;
            }
            report.Positions.AddRange(sourceData.GetPositionForReportCreator(reportelement));

            // A new control is created on every call, so parts never share a control instance;
            // each control is set up with its own part's positions list.
            var controlConfig=this.configurationControlCreator.GetConfigurationControll(reportelement);

            report.ReportConfigControl = controlConfig;
            if (report.ReportConfigControl != null)
            {
                report.ReportConfigControl.Setup(report.Positions);                                
            }
            // At least one position also marks the part as having source; the flag is only ever
            // raised here, so a part flagged by the text attachment keeps the flag with an empty
            // position list.
            if (report.Positions!=null&&report.Positions.Count>0)
            {
                report.ContainsSourceToGenerateElement = true;
            }
            return report;

        }

    }
    public class ConfigurationControlFactory
    {
        public IReportBudgedConfigurationControl GetConfigurationControll(BudgedCreatorReportElement reportelement)
        {
            // Stays null for any element value not listed below; GetReportPart checks for null
            // before calling Setup.
            IReportBudgedConfigurationControl control = default;
            switch (reportelement)
            {
                case BudgedCreatorReportElement.Expense:
                    control = new ReportExpenseConfigControl();
                    break;
                case BudgedCreatorReportElement.Income:
                    control = new ReportIncomeConfigControl();
                    break;
                case BudgedCreatorReportElement.RevenueExpenditaries:
                    control = new ReportRevenueExpendConfigControll();
                    break;
                case BudgedCreatorReportElement.Revenue:
                    control = new RevenueAndExpendCommonOption(AttachmentType.Przychody);
                    break;
                case BudgedCreatorReportElement.Expenditaries:
                    control = new RevenueAndExpendCommonOption(AttachmentType.Rozchody);
                    break;
                case BudgedCreatorReportElement.AssignedTaskIncome:
                    control = new ReportCreatorTaskAssignedIncome();
                    break;
                case BudgedCreatorReportElement.AssignedTaskExpense:
                    control = new ReportCreatorTaskAssignedExpense();
                    break;
                case BudgedCreatorReportElement.AlcoholPrograme:
                    control = new ReportAlcoholConfiguratonControl();
                    break;
                case BudgedCreatorReportElement.CapitalExpenditures:
                    control = new ReportCapitalExpendituriesConfigControll();
                    break;
            }

            return control;
        }
    }
}
