/*
 * Options for revenue and expenditure output: a list of AttachmentType members to export and a
 * flag for showing details.
 */
using GALRIZO.BestiaPlugin.Enums;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.Forms
{
    public interface IGenerateReportFormOptionsRevenueAndExpenditaries
    {
        List<AttachmentType> AttachmentToExportList { get; set; }
        bool ShowDetails { get; set; }
    }
}
