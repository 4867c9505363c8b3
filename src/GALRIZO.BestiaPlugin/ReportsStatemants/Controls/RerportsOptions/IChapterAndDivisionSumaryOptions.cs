/*
 * Options with one switch that turns on summing at chapter level.
 */
using System.Windows.Forms;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Controls.RerportsOptions
{
    public interface IChapterAndDivisionSumaryOptions
    {
        bool SumChapter { get; set; }
    }
}
