/*
 * Supports building budget report parts. The option extractors read the settings object attached
 * to a CreatorReportPart and cast it to the options type a generator expects. For task-assigned
 * income or expense parts, they map the task-assigned settings onto the ordinary options type.
 * BudgedReportAttachmentGeneratorFactory picks a generator from the same ReportElement value the
 * extractors test. ExcelGenerator loads the Aspose.Cells licence and then writes a part's prepared
 * rows into a one-sheet A4 workbook saved under a temp folder. ParagraphVisibleService decides
 * from the first position whether a paragraph column has content to show.
 */
namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using GALRIZO.BestiaPlugin.ExcellGenerator;
    using GALRIZO.BestiaPlugin.Forms;
    using GALRIZO.BestiaPlugin.Model;
    using GALRIZO.BestiaPlugin.Model.BudgedCreator;
    using GALRIZO.BestiaPlugin.Model.ZipxXML;
    using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Models;
    using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Alcohol;
    using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense;
    using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense.Filters;
    using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.ExpenseCapital;
    using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Income;
    using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.RevenueAndExpenditaries;
    using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.TaskAssignedIncomeExpense;
    using GALRIZO.BestiaPlugin.ReportsBudged.Service.ExpenseReports.Vertical;
    using GALRIZO.BestiaPlugin.Service.ExpenseReports;
    using GALRIZO.BestiaPlugin.Service.ExpenseReports.XMLGenerator;
    using GALRIZO.BestiaPlugin.Utils;

    /// <summary>
    /// Wyciąga informacje z kontroli, aby wygenerować raport
    /// </summary>
    public class BudgedRaportPartsControlsOptionsExtractor<T>
    where T : class
    {
        /// <summary>
        /// Casts the options of the part's control to T. Missing options and options of another
        /// type both yield null, because `as` does not throw, so callers cannot tell the two cases
        /// apart and must handle null.
        /// </summary>
        public T GetOptionsFromControlElement(CreatorReportPart part)
        {
            var options = part.GetControlOptions();
            if (options.IsNull())
            {
                return null;
            }

            var returnOptions = options as T;
            return returnOptions;
        }
    }

    /// <summary>
    /// Resolves expense report options. Task-assigned expense parts carry
    /// ReportTaskAssignedConfigurationSettings, so they are translated into the expense options
    /// type the expense generators take.
    /// </summary>
    public class ExpenseOptionsExtractor : IExpenseOptionsExtractor
    {
        private BudgedRaportPartsControlsOptionsExtractor<IGenerateReportFormOptionsExpense> _optionsExtractor;

        private BudgedRaportPartsControlsOptionsExtractor<GALRIZO.BestiaPlugin.Controls.Reports.ReportTaskAssignedConfigurationSettings> _optionsExtractorTaskAssigned;

        public ExpenseOptionsExtractor()
        {
            _optionsExtractor = new BudgedRaportPartsControlsOptionsExtractor<IGenerateReportFormOptionsExpense>();
            _optionsExtractorTaskAssigned = new BudgedRaportPartsControlsOptionsExtractor<GALRIZO.BestiaPlugin.Controls.Reports.ReportTaskAssignedConfigurationSettings>();
        }

        /// <summary>
        /// For task-assigned expense parts, only the zero-value group flag is carried over, and
        /// every other option keeps the default of a new GenerateReportFormOptionsExpense. Other
        /// parts return their own options cast to the interface, or null.
        /// </summary>
        public IGenerateReportFormOptionsExpense GetOptions(CreatorReportPart itemIcome)
        {
            // This branch expects the part's control options to be
            // ReportTaskAssignedConfigurationSettings.
            if (itemIcome.ReportElement == GALRIZO.BestiaPlugin.Enums.BudgedCreatorReportElement.AssignedTaskExpense)
            {
                //task assigned
                var taskAssignedOptions = _optionsExtractorTaskAssigned.GetOptionsFromControlElement(itemIcome);
                IGenerateReportFormOptionsExpense options = new GenerateReportFormOptionsExpense();
                options.NotShowGroupsWithValueZero = taskAssignedOptions.NotShowGroupsWithValueZero;

                return options;
            }
            else
            {
                return _optionsExtractor.GetOptionsFromControlElement(itemIcome);
            }
        }
    }

    /// <summary>
    /// Casts the part's options straight to the revenue-and-expenditure options interface, with no
    /// task-assigned mapping. The result is null when the options are missing or of another type.
    /// </summary>
    public class RevenueAndExpenditariesOptionsExtractor : IRevenueAndExpenditiariesOptionExtractor
    {
        private BudgedRaportPartsControlsOptionsExtractor<IGenerateReportFormOptionsRevenueAndExpenditaries> _optionsExtractor;

        public RevenueAndExpenditariesOptionsExtractor()
        {
            _optionsExtractor = new BudgedRaportPartsControlsOptionsExtractor<IGenerateReportFormOptionsRevenueAndExpenditaries>();
        }

        public IGenerateReportFormOptionsRevenueAndExpenditaries GetOptions(CreatorReportPart reportItem)
        {
            return _optionsExtractor.GetOptionsFromControlElement(reportItem);
        }
    }

    /// <summary>
    /// Wyciąga konfiguracje z kontroli dla dła dochodów budżetu
    /// </summary>
    public class IncomeBudgedOptionsExctrator : IIncomeBudgedOptionsExctrator
    {
        private BudgedRaportPartsControlsOptionsExtractor<GenerateReportFormOptionsIncome> _optionsExtractor;

        private BudgedRaportPartsControlsOptionsExtractor<GALRIZO.BestiaPlugin.Controls.Reports.ReportTaskAssignedConfigurationSettings> _optionsExtractorTaskAssigned;

        public IncomeBudgedOptionsExctrator()
        {
            _optionsExtractor = new BudgedRaportPartsControlsOptionsExtractor<GenerateReportFormOptionsIncome>();
            _optionsExtractorTaskAssigned = new BudgedRaportPartsControlsOptionsExtractor<GALRIZO.BestiaPlugin.Controls.Reports.ReportTaskAssignedConfigurationSettings>();
        }

        /// <summary>
        /// For task-assigned income parts, builds fresh income options in which only
        /// NotShowChapterSummaryForValueZero is set. Its value comes from
        /// IncomeHideGroupWithZeroValue, a different flag of the settings than the
        /// NotShowGroupsWithValueZero used for task-assigned expenses. Other parts get their
        /// options cast to GenerateReportFormOptionsIncome, or null.
        /// </summary>
        public GenerateReportFormOptionsIncome GetOptions(CreatorReportPart itemIcome)
        {
            if (itemIcome.ReportElement == GALRIZO.BestiaPlugin.Enums.BudgedCreatorReportElement.AssignedTaskIncome)
            {
                //task assigned
                var taskAssignedOptions = _optionsExtractorTaskAssigned.GetOptionsFromControlElement(itemIcome);
                return new GenerateReportFormOptionsIncome
                {
                    NotShowChapterSummaryForValueZero = taskAssignedOptions.IncomeHideGroupWithZeroValue
                };
            }
            else
            {
                return _optionsExtractor.GetOptionsFromControlElement(itemIcome);
            }
        }
    }

    public class ParagraphVisibleService : IParagraphVisibleService
    {
        /// <summary>
        /// Określa czy wyświetlić kolumne z paragrafem
        /// </summary>
        /// <param name="positions"></param>
        /// <returns></returns>
        public bool CanShowParagraphColumn(IEnumerable<BudgedPosition> positions)
        {
            // A null or empty sequence leaves nothing to put in the column, so the column is
            // hidden.
            if (positions.IsNull() || positions.Count() == 0)
            {
                return false;
            }

            // Only the first position is inspected. If its ParagraphOrGroup is empty, the column
            // is hidden for the whole list, whatever later positions hold. A null first element
            // falls through and returns true.
            var firstPosition = positions.FirstOrDefault();
            if (firstPosition.IsNotNull() && firstPosition.ParagraphOrGroup.IsNullOrEmpty())
            {
                return false;
            }

            return true;
        }
    }

    public class ExcelGenerator
    {
        /// <summary>
        /// Static, so the licence is set at most once per process across all ExcelGenerator
        /// instances. It stays false after a failed attempt, so the next call tries again.
        /// </summary>
        private static bool AsposeCellLicenceLoaded = false;

        /// <summary>
        /// More column widths than this switch the sheet to landscape: 15 widths give landscape,
        /// while 14 stay portrait.
        /// </summary>
        private const int MIN_COLUMN_COUNT_LANDSCAPE = 14;

        public ExcelGenerator()
        {
        }

        /// <summary>
        /// Creates a one-sheet workbook, lets ExcelProcessor fill the first sheet from the rows and
        /// column widths, and saves it in tempFolder. The number of entries in columnSize also
        /// decides orientation. The result of the licence load is not checked, so a failed load
        /// does not stop generation.
        /// </summary>
        public ReportPartItemResult GenerateReportPart(ExcelRowsModel rows, CreatorReportPart part, string tempFolder, int[] columnSize, string fileFormat = "lws")
        {
            LoadAsposeCellLicence();

            Aspose.Cells.Workbook workBook = new Aspose.Cells.Workbook()
            {
                Settings =
                {
                    PaperSize = Aspose.Cells.PaperSizeType.PaperA4
                }
            };
            var sheet = workBook.Worksheets[0];

            if (columnSize.Length > MIN_COLUMN_COUNT_LANDSCAPE)
            {
                sheet.PageSetup.Orientation = Aspose.Cells.PageOrientationType.Landscape;
            }

            sheet.PageSetup.PaperSize = Aspose.Cells.PaperSizeType.PaperA4;
            sheet.Name = part.ReportElementDescription;

            // ReSharper disable once StringLiteralTypo
            var attachFilename = string.Format("Zalacznik{0}.{1}", part.ElementNumber, fileFormat);
            // The folder is created on demand so that Save does not fail on a missing directory.
            if (!Directory.Exists(tempFolder))
            {
                Directory.CreateDirectory(tempFolder);
            }

            var attachFilePath = Path.Combine(tempFolder, attachFilename);
            var xlsProcessor = new ExcelProcessor();

            xlsProcessor.GenerateExcel(sheet, rows, columnSize);
            // Saved only after the sheet is filled. The workbook itself is not kept; only its path
            // is returned.
            workBook.Save(attachFilePath);

            var result = new ReportPartItemResult
            {
                ExcelFilePath = attachFilePath
            };

            return result;
        }

        /// <summary>
        /// Returns true when the licence is already marked loaded or is set now. Any exception
        /// while reading the embedded resource or setting the licence is swallowed and false is
        /// returned, leaving the flag unset.
        /// </summary>
        public static bool LoadAsposeCellLicence()
        {
            var result = false;
            try
            {
                if (!AsposeCellLicenceLoaded)
                {
                    var licence = new Aspose.Cells.License();
                    licence.SetLicense(new MemoryStream(Properties.Resources.Aspose_Total));
                    AsposeCellLicenceLoaded = true;
                }

                result = true;
            }
            catch
            {
            }

            return result;
        }
    }

    /// <summary>
    /// Wytwarza generator w zależności od parametru konfiguracja części
    /// </summary>
    public class BudgedReportAttachmentGeneratorFactory
    {
        /// <summary>
        /// Maps the part's ReportElement to a new generator instance on each call. Income and
        /// AssignedTaskIncome share the income generator, and Expense and AssignedTaskExpense share
        /// the expense generator. Revenue, Expenditaries and RevenueExpenditaries all get the
        /// revenue-and-expenditure generator. Any element without a case throws.
        /// </summary>
        public static IBudgedReportPartGenerator GetBudgedGenerator(CreatorReportPart reportPartItem)
        {
            switch (reportPartItem.ReportElement)
            {
                case GALRIZO.BestiaPlugin.Enums.BudgedCreatorReportElement.Income:
                    return new MainBudgedIncomePartGeneratorService();
                case GALRIZO.BestiaPlugin.Enums.BudgedCreatorReportElement.AssignedTaskIncome:
                    return new MainBudgedIncomePartGeneratorService();
                case GALRIZO.BestiaPlugin.Enums.BudgedCreatorReportElement.Expense:
                    return new MainBudgedExpensePartGenerator();
                case GALRIZO.BestiaPlugin.Enums.BudgedCreatorReportElement.AssignedTaskExpense:
                    return new MainBudgedExpensePartGenerator();
                case GALRIZO.BestiaPlugin.Enums.BudgedCreatorReportElement.AssignedTaskVariantII:
                    return new MainGeneratorTaskAssignerIncomeExpense();
                case GALRIZO.BestiaPlugin.Enums.BudgedCreatorReportElement.AlcoholPrograme:
                    return new MainBudgedAlcoholPartGenerator();
                case GALRIZO.BestiaPlugin.Enums.BudgedCreatorReportElement.CapitalExpenditures:
                    return new MainBudgedCapitalExpensePartGenerator();
                case GALRIZO.BestiaPlugin.Enums.BudgedCreatorReportElement.Revenue:
                    return new MainRevenueAndExpenditiaresPartGenerator();
                case GALRIZO.BestiaPlugin.Enums.BudgedCreatorReportElement.Expenditaries:
                    return new MainRevenueAndExpenditiaresPartGenerator();
                case GALRIZO.BestiaPlugin.Enums.BudgedCreatorReportElement.RevenueExpenditaries:
                    return new MainRevenueAndExpenditiaresPartGenerator();
                default:
                    throw new Exception("Brak generatora dla tej cześci raportu");
            }
        }
    }

    public class BudgedReportConcatenatorService
    {
#pragma warning disable SA1300 // Element should begin with upper-case letter
        internal GALRIZO.BestiaPlugin.Model.GenerateXmlResponseModel ConcatenateGeneratedPartsInSingleMainResult(
            List<ReportPartItemResult> generatedReportPart,
            ILegalActMetric legalActMetric)
        {
            return new GALRIZO.BestiaPlugin.Model.GenerateXmlResponseModel();
        }
#pragma warning restore SA1300 // Element should begin with upper-case letter
    }
}
