/*
 * Table model for a report: ReportElementModel carries a column format for report elements, and
 * ReportTable adds a row list that starts empty.
 */
using GALRIZO.BestiaPlugin.ExcellGenerator;
using GALRIZO.BestiaPlugin.Utils;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices
{
    public abstract class ReportElementModel
    {
        public TableColumnFormatOptions Format { get; set; }
    }

    public class ReportTable : ReportElementModel
    {
        public List<ExcelRowModel> TableRows { get; set; }

        public ReportTable() : base()
        {
            TableRows = new List<ExcelRowModel>();
        }
    }
}
