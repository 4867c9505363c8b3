/*
 * A footnote index entry holding a number, its text and an Id that every constructor sets to a new
 * GUID string, so each instance has a distinct link target.
 */
using System;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport.Indexes
{
    public class ModelIndex
    {
        public int Number { get; set; }

        public string Id { get; set; }

        public string Text { get; set; }

        public ModelIndex()
        {
            Id = Guid.NewGuid().ToString();
        }

        public ModelIndex(int nr):this()
        {
            Number = nr;
        }
    }
}
