/*
 * Builds and holds the full set of statement report parts for one StatementPackage.
 * InitializeReportParts must run before any lookup because it creates the parts list. It builds
 * one part per enum value except None, giving each a configuration control, its saved options when
 * enabled, and the package positions filtered for that element. A single StOptionsCollection is
 * created per initialisation and passed to every control and filter, so they all work on the same
 * options instance. Lookups return the first match, the single match, all parts, or the parts
 * flagged Generate ordered by ReportOrder.
 */
using GALRIZO.BestiaPlugin.Controls.Reports;
using GALRIZO.BestiaPlugin.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using GALRIZO.BestiaPlugin.Model.Config;
using GALRIZO.BestiaPlugin.ReportsStatemants.Controls.RerportsOptions;
using GALRIZO.BestiaPlugin.ReportsStatemants.Controls.RerportsOptions.DefaultOptions;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.VELVENEX;

namespace GALRIZO.BestiaPlugin.Model.BudgedCreator
{
    public class StatementCreatorReportPartManager
    {
        /// <summary>
        /// Package whose positions are read again through GetAllPositions for each part.
        /// </summary>
        StatementPackage reportDataSource;

        /// <summary>
        /// Null until InitializeReportParts runs, so a lookup made earlier throws from LINQ.
        /// </summary>
        List<CreatorStatementReportPart> parts;
        public ICreatorOptionsConfiguration CreatorOptionsConfig { get; set; }

        private StatementCreatorFilterFactory filterDatasourceForValidation = new StatementCreatorFilterFactory();

        public StatementCreatorReportPartManager(StatementPackage sourceData, ICreatorOptionsConfiguration creatorOptions)
        {
            CreatorOptionsConfig = creatorOptions;
            reportDataSource = sourceData;
        }
        public void InitializeReportParts()
        {
            this.parts = new List<CreatorStatementReportPart>();
            StOptionsCollection spOptionsCollection = new StOptionsCollection();
            // Enum.GetValues yields every declared value, so a new enum member gets a part without
            // further changes here.
            foreach (StatementCreatorReportElement element in Enum.GetValues(typeof(StatementCreatorReportElement)))
            {
                if (element != StatementCreatorReportElement.None)
                {
                    CreatorStatementReportPart part = CreateReportPart(element, spOptionsCollection);
                    parts.Add(part);
                }
            
            }    
        }
        public CreatorStatementReportPart GetReportPart(StatementCreatorReportElement reportelement)
        {

            // Returns null when no part has that element, for example None, which is never built.
            return parts.Where(w => w.ReportElement == reportelement).FirstOrDefault();
        }
        private CreatorStatementReportPart CreateReportPart(StatementCreatorReportElement reportelement, StOptionsCollection spOptionsCollection)
        {
            IReportStatementConfigurationControll controll = GetReportConfigrurationControl(reportelement, spOptionsCollection);
            CreatorStatementReportPart part = new CreatorStatementReportPart(reportelement,controll);
            part.Generate = true;
            part.OptionalTitle = string.Empty;

            if (CreatorOptionsConfig!=null && CreatorOptionsConfig.IsConfigurationEnabled)
            {
                ICreatorReportPartOption reportOption = CreatorOptionsConfig.GetOptionForReportElement(reportelement.ToString());
                if (reportOption != null)
                {
                    part.OptionalTitle = reportOption.OptionalTitle;
                    part.GenerateAsParagraph = reportOption.GenerateAsParagraph;
                    // The output kind is set to Attachment whatever the saved option holds.
                    part.GenerateOutputKind = GenerateOutputKind.Attachment;
                }
            }

            // Positions are filtered once, here during initialisation, using whatever the shared
            // options collection holds at that moment.
            part.Positions = FilterPositionToGenerateReportPart(reportelement, this.reportDataSource.GetAllPositions(), spOptionsCollection);
            part.ContainsSoruceToGenerateElement = IsContainingPositionsToGenerateRaport(part);

            return part;

        }
        private static bool IsContainingPositionsToGenerateRaport(CreatorStatementReportPart part)
        {
            return part.Positions != null && part.Positions.Count > 0;
        }

        private static IReportStatementConfigurationControll GetReportConfigrurationControl(StatementCreatorReportElement reportelement, StOptionsCollection spOptionsCollection)
        {
            // Elements without a case get a DefaultNoOptionControll, so every part built here has
            // a non-null control for GetControlOptions.
            IReportStatementConfigurationControll control = new DefaultNoOptionControll();
            switch (reportelement)
            {
                case StatementCreatorReportElement.Expense:
                    control = new ExpenseReportOptionsControll(spOptionsCollection);
                    break;
                case StatementCreatorReportElement.CapitalExpenditures:
                    control = new CapitalExpendituresReportOptions(spOptionsCollection);
                    break;
                case StatementCreatorReportElement.AlcoholPrograme:
                    control = new AlcoholReportOptionControll(spOptionsCollection);
                    break;
                // These four elements share one generic options control, which is told the element
                // it serves.
                case StatementCreatorReportElement.Income:
                case StatementCreatorReportElement.IncomeCommisioned:
                case StatementCreatorReportElement.ExpenseCommisioned:
                case StatementCreatorReportElement.Grants:
                    control = new ReportOptionBasicPartManager(spOptionsCollection, reportelement);
                    break;
            }
            return control;

        }

        private List<StatementPosition> FilterPositionToGenerateReportPart(StatementCreatorReportElement reportelement, List<StatementPosition> statementPositions, StOptionsCollection spOptionsCollection)
        {
            return this.filterDatasourceForValidation
                .GetFilter(reportelement)
                .GetPositons(statementPositions, spOptionsCollection);
        }

        internal CreatorStatementReportPart GetReportPartsToGenerate(StatementCreatorReportElement partelement)
        {
            // Single throws when no part or more than one part matches, so this fails for None,
            // which is never built.
            return this.parts.Where(part => part.ReportElement == partelement).Single();
        }

        internal List<CreatorStatementReportPart> GetReportPartsToGenerate()
        {
            // Only parts with Generate true, ascending by ReportOrder, collected into a new list
            // separate from the manager's own.
            return this.parts.Where(part => part.Generate).OrderBy(part => part.ReportOrder).ToList();
        }

        public List<CreatorStatementReportPart> GetAllParts()
        {
            // Returns the internal list itself, so callers that change it change the manager's
            // parts.
            return parts;
        }
    }
}
