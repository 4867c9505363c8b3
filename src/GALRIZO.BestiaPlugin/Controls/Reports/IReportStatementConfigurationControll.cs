using System.Collections.Generic;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;

namespace GALRIZO.BestiaPlugin.Controls.Reports
{
    /// <summary>
    /// Base interface for statement configuration
    /// </summary>
    public interface IReportStatementConfigurationControll
    {
        /// <summary>
        /// Returns the configuration as an object, so the caller casts it to the settings type of
        /// the chosen report.
        /// </summary>
        object GetConfiguration();

        /// <summary>
        /// Should be checked before GetConfiguration is used to generate output.
        /// </summary>
        bool IsValid();

        /// <summary>
        /// Prepardin configuration based on budged data
        /// </summary>
        /// <param name="positions"></param>
        void Setup(List<StatementPosition> positions);

        /// <summary>
        /// Extra options related configuration 
        /// </summary>
        StOptionsCollection GetOptionsCollection();
    }
}
