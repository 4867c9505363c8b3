/*
 * Holds one statement report section: its element, generation flags, title, paragraph mappings,
 * filtered positions and the configuration control that supplies its options. ReportOrder comes
 * from the element's sort order, and StatementCreatorReportPartManager sorts on it when listing
 * the parts to generate. GetControlOptions reads its options straight from ReportConfigControll,
 * so the control must be set, as the two-argument constructor does.
 */
using GALRIZO.BestiaPlugin.Controls.Reports;
using GALRIZO.BestiaPlugin.Enums;
using System.Collections.Generic;
using GALRIZO.BestiaPlugin.Model.Config;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.Model.BudgedCreator
{
    public class CreatorStatementReportPart : ICreatorReportPartStatement
    {
        public StatementCreatorReportElement ReportElement { get; set; }
        public string ReportElementDescription => ReportElement.GetDescription();
        public bool ContainsSoruceToGenerateElement { get; set; }
        public bool Generate { get; set; }
        public bool GenerateAsParagraph { get; set; }
        public string OptionalTitle { get; set; }
        public List<ParagrafGroupMappingItem> ParagraphOptions { get; set; }
        public IReportStatementConfigurationControll ReportConfigControll { get ; set ; }
        public int ReportOrder => ReportElement.GetSortOrderValue();

        public StOptionsCollection GetControlOptions()
        {
            return this.ReportConfigControll.GetOptionsCollection();
        }

        public List<StatementPosition> Positions { get; set; }
        public string ElementNumber { get; set; } = string.Empty;
        /// <summary>
        /// Defaults to Attachment; StatementCreatorReportPartManager also sets Attachment when a
        /// saved option is found.
        /// </summary>
        public GenerateOutputKind GenerateOutputKind { get; set; } = GenerateOutputKind.Attachment;

        public CreatorStatementReportPart()
        {
            this.Positions = new List<StatementPosition>();                       
        }
        /// <summary>
        /// Leaves Positions unset; StatementCreatorReportPartManager assigns them right after
        /// constructing the part.
        /// </summary>
        public CreatorStatementReportPart(StatementCreatorReportElement reportelement, IReportStatementConfigurationControll raportConfControll)
        {
            ReportElement = reportelement;
            ReportConfigControll = raportConfControll;
        }

    }
}
