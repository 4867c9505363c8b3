/*
 * Carries the settings and result of one wizard run: output path, orientation, page-break flag,
 * page size, an untyped report result that consumers must cast, and a list of model indexes.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport.Indexes;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.Model
{
    public class WizardOutputModelMagic
    {
        public string FullPath { get; set; }
        public bool IsLanscapce { get; set; }
        public object ReportResult { get; set; }
        public bool InsertPageBreak { get; set; }
        public LegislatorPageSize LegislatorPageSize { get; set; }

        public List<ModelIndex> ModelIndexes { get; set; }

      
    }
}
