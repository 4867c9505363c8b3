/*
 * Fills the data object for the legal act metric form from a statement package. Both overloads set
 * the act type to sprawozdanie, format the title from the package and take the date from the first
 * statement's header; they differ in how authors are supplied.
 */
namespace GALRIZO.BestiaPlugin.Service
{
    using System.Collections.Generic;
    using System.Linq;
    using GALRIZO.BestiaPlugin.Forms;
    using GALRIZO.BestiaPlugin.Model;
    using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
    using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Visualization;
    using VELVENEX.Editor.Plugins.Core.API;

    public class StatementPackageMetricFormsArgDataService
    {
        /// <summary>
        /// A null authors list selects single-author input; any other list, even an empty one,
        /// selects choosing from the list.
        /// </summary>
        public MetricFormsDataArg GetMetricFormsDataArgs(IStatementPackageMetric package, IEnumerable<ILegalActAuthor> authors)
        {
            MetricStatementTitleFormatService titleService = new MetricStatementTitleFormatService();

            string title = titleService.FormatTitle(package);
            AuthorInputType inputType = AuthorInputType.List;

            if (authors == null)
            {
                inputType = AuthorInputType.Single;
            }

            MetricFormsDataArg picker = new MetricFormsDataArg
                         {
                             LegalActType = LegalActType.sprawozdanie,
                             LegalActTitle = title,
                             Authors = authors,
                             AuthorInputType = inputType,
                             LegalActDate = package.Statements.First().Header.StatementDate
                         };

            return picker;
        }

        /// <summary>
        /// No author list is given, so input is always single-author and Authors is left unset.
        /// </summary>
        public MetricFormsDataArg GetMetricFormsDataArgs(IStatementPackageMetric package)
        {
            MetricStatementTitleFormatService titleService = new MetricStatementTitleFormatService();

            string title = titleService.FormatTitle(package);
            AuthorInputType inputType = AuthorInputType.Single;

            MetricFormsDataArg picker = new MetricFormsDataArg
            {
                LegalActType = LegalActType.sprawozdanie,
                LegalActTitle = title,
                AuthorInputType = inputType,
                LegalActDate = package.Statements.First().Header.StatementDate
            };

            return picker;
        }
    }
}
