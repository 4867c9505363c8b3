/*
 * Holds the choices for a revenue and expenditure report: which attachment types to export,
 * starting as an empty list, and whether details are shown.
 */
using System.Collections.Generic;
using GALRIZO.BestiaPlugin.Enums;
namespace GALRIZO.BestiaPlugin.Forms
{
    public class GenerateReportFormOptionsRevenueAndExpenditaries : IGenerateReportFormOptionsRevenueAndExpenditaries
    {

        private List<AttachmentType> attachmentToExportList = new List<AttachmentType>();
        public List<AttachmentType> AttachmentToExportList
        {
            get { return this.attachmentToExportList; }
            set { this.attachmentToExportList = value; }
        }

        public bool ShowDetails { get; set; }

    }
}
