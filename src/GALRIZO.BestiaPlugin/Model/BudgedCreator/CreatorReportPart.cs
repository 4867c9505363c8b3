/*
 * Holds one budget report section: the positions that feed it, its generation flags and title, and
 * either a configuration object or a UI configuration control. GetControlOptions returns the
 * configuration passed to the constructor when there is one. Otherwise it asks the attached
 * ReportConfigControl for its configuration. A part built without a configuration therefore needs
 * ReportConfigControl set before that call.
 */
using System.Collections.Generic;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Controls.Reports;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.Model.BudgedCreator
{
    public class CreatorReportPart : ICreatorReportBudged, ICreatorReportPartBaseBudged
    {
        private readonly object Configuration;

        public List<BudgedPosition> Positions { get; }


        public string TextAttachment { get; set; }
        public BudgedCreatorReportElement ReportElement { get; set; }
        public string ReportElementDescription => ReportElement.GetDescription();
        public bool ContainsSourceToGenerateElement { get; set; }

        public bool Generate { get; set; }
        public bool GenerateAsParagraph { get; set; }
        public string ElementNumber { get; set; }
        public string OptionalTitle { get; set; }

        public IReportBudgedConfigurationControl ReportConfigControl { get; set; }

        public GenerateOutputKind GenerateOutputKind { get; set; }
        public string ExcelAttachmentOutputPatch { get; set; }

        /// <summary>
        /// Configuration defaults to null, and the three string properties start as empty strings
        /// rather than null.
        /// </summary>
        public CreatorReportPart(object configuration = default)
        {
            Positions = new List<BudgedPosition>();
            Configuration = configuration;
            ElementNumber = string.Empty;
            OptionalTitle = string.Empty;
            TextAttachment = string.Empty;

        }
        public object GetControlOptions()
        {
            if (Configuration.IsNotNull())
            {
                return Configuration;
            }
            else if (ReportConfigControl.IsNotNull())
            {
                var reportBudgedConfig = ReportConfigControl as IReportBudgedConfigurationControl;
                if (reportBudgedConfig.IsNotNull())
                {
                    return reportBudgedConfig.GetConfiguration();
                }
            }
            // Returns null when neither a configuration nor a control is present.
            return null;
        }
    }




}
