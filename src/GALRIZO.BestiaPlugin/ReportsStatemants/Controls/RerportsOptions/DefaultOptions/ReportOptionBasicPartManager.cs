/*
 * Options panel with a chapter-summing checkbox for one element of a composed statement report.
 * Like the single-report panel, it keeps one ChapterAndDivisionSumaryOptions object and writes it
 * into the StOptionsCollection slot that matches the element. BudgedState and unlisted elements
 * store nothing. No CheckedChanged handler is attached here, so the object's SumChapter is copied
 * from the checkbox only when GetConfiguration runs.
 */
using GALRIZO.BestiaPlugin.Controls.Reports;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.ReportsStatemants.Controls.RerportsOptions;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Controls.RerportsOptions.DefaultOptions
{
    public partial class ReportOptionBasicPartManager : UserControl, IReportStatementConfigurationControll
    {
        StatementCreatorReportElement reportElement;
        protected ChapterAndDivisionSumaryOptions options;
        protected StOptionsCollection spOptionsCollection;

       
        public ReportOptionBasicPartManager(StOptionsCollection spOptionsCollection , StatementCreatorReportElement reportElement)
        {
            InitializeComponent();

            this.reportElement = reportElement;

            options = new ChapterAndDivisionSumaryOptions();
            // Shows the default SumChapter of the new options object. InitializeComponent has
            // already run, so the checkbox exists.
            chbChapterSummary.Checked = options.SumChapter; 
            this.spOptionsCollection = spOptionsCollection;


        }

        /// <summary>
        /// Stores the options object as it currently stands. Call GetConfiguration first if the
        /// slot must carry the current checkbox state, since nothing else here updates SumChapter.
        /// </summary>
        public StOptionsCollection GetOptionsCollection()
        {
            switch (reportElement)
            {
                case StatementCreatorReportElement.Income:
                    spOptionsCollection.IncomeOptions = options;
                    break;
                case StatementCreatorReportElement.Expense:
                    spOptionsCollection.ExenseBasicOptions = options;
                    break;
                case StatementCreatorReportElement.Grants:
                    spOptionsCollection.GrantsOptions = options;
                    break;
                case StatementCreatorReportElement.IncomeCommisioned:
                    spOptionsCollection.IncomeCommisioned= options;
                    break;
                case StatementCreatorReportElement.BudgedState:
                    break;
                default:
                    break;
            }

            return spOptionsCollection;
        }

        public bool IsValid()
        {
            return true;
        }

        public void Setup(List<StatementPosition> positions)
        {
            
        }
        public object GetConfiguration()
        {
            options.SumChapter = chbChapterSummary.Checked;
            return options;
        }
        /// <summary>
        /// Reads the checkbox directly, for derived panels that need the live value rather than the
        /// options object.
        /// </summary>
        protected bool GetSumOption()
        {
            return chbChapterSummary.Checked;
        }
    }

   }
