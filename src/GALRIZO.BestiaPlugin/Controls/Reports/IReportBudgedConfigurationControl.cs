using GALRIZO.BestiaPlugin.Model;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.Controls.Reports
{
    /// <summary>
    /// This controll list interface should be implemented to controls, for positions list view 
    /// where positions painting Level and number
    /// </summary>
    public interface IReportBudgedConfigurationControl : IReportBudgedConfigControl
    {
        /// <summary>
        ///  configuration the control for the current selection
        /// </summary>
        /// <param name="positions"></param>
        void Setup(List<BudgedPosition> positions);
    }
}
