/*
 * Shared base for the WPF report sources. Both subclasses open an XML file, build a
 * WpfReportDataSourceService around an options service, and get a data-source model back. The
 * wizard path passes the author list and a license validator, while the single-report path passes
 * only the validator. Both paths go through GetOptions, which handles a cancel, rejects invalid
 * sources, and marks the client application.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.ReportsWPF.Models.Options;
using GALRIZO.BestiaPlugin.ReportsWPF.Services;
using GALRIZO.BestiaPlugin.Service;
using VELVENEX.Editor.Plugins.Core.API;
using System;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.WordAddIn.Services.WpfServices
{
    public abstract class WpfWordWizzardSourceService
    {
        private IFileDialogComunicationService openFileDialog;
        /// <summary>
        /// Stored at construction and used only by the wizard path.
        /// </summary>
        private IEnumerable<ILegalActAuthor> authors;

        public WpfWordWizzardSourceService(IEnumerable<ILegalActAuthor> authors)
        {
            openFileDialog = new FileDialogComunicationServiceImp();
            this.authors = authors;
        }

        protected WpfDataSourceModel GetOptionsWizzardReportResult()
        {
            var wizzardOptions = new WpfWizzardOptionsService(GetLicenceValidator(), authors);
            var reportOptionsService = new WpfReportDataSourceService(wizzardOptions);
            return GetOptions(reportOptionsService);
        }

        protected WpfDataSourceModel GetOptionsSingleReport()
        {
            var wizzardOptions = new WpfRaportChooserOptionsService(GetLicenceValidator());
            var reportOptionsService = new WpfReportDataSourceService(wizzardOptions);
            return GetOptions(reportOptionsService);
        }

        /// <summary>
        /// The order of checks matters. An empty path is a cancel, and it returns before any source
        /// is loaded. Validation runs before the cancel flag is read, so an invalid source throws
        /// even if the user also cancelled. ClientApplication is set only on models that have not
        /// been cancelled.
        /// </summary>
        private GALRIZO.BestiaPlugin.ReportsWPF.Models.WpfDataSourceModel GetOptions(IWpfReportDataSourceService raportSourceService)
        {
            var result = new GALRIZO.BestiaPlugin.ReportsWPF.Models.WpfDataSourceModel();
            var xmlPath = openFileDialog.OpenXmlFileDialog();
            if (string.IsNullOrEmpty(xmlPath))
            {
                result.IsUserCaneled = true;
                return result;
            }
            result = raportSourceService.GetReportSource(xmlPath);
            if (!result.ValidatinResult.IsValid)
            {
                throw new Exception( result.ValidatinResult.Message);
            }
            if (result.IsUserCaneled)
            {
                return result;               
            }
            result.UserOptions.ClientApplication = ClientApplication.Magic;            

            return result;
        }

        /// <summary>
        /// Builds a fresh validator from the current settings each time an options service is
        /// created.
        /// </summary>
        private static ILicenseValidatorService GetLicenceValidator()
        {
            var licenceService = new LicenceValidationFromAddinSettings();
            var licenceValidator = licenceService.GetLicenceValidator();
            return licenceValidator;
        }
    }

}
