/*
 * Collects report options through the wizard dialog, which receives the license validator and the
 * authors list stored at construction. OK returns the dialog's options, and any other dialog
 * result returns a fresh options object marked canceled.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Forms;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service;
using VELVENEX.Editor.Plugins.Core.API;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Services
{
    public class WpfWizzardOptionsService : IWpfOptionsService
    {
        public ILicenseValidatorService licenseValidator { get; set; }
        private IEnumerable<ILegalActAuthor> authors;

        public WpfWizzardOptionsService(ILicenseValidatorService licenceValidtor,
            IEnumerable<ILegalActAuthor> authors
            )
        {
            licenseValidator = licenceValidtor;
            this.authors = authors;
        }


        public WpfReportOptions GetUserOptions(PlaningDocumentModel documentModel)
        {
            // The dialog starts from options built from the planning document and is disposed once
            // its result has been read.
            using (var chooserDialog = new FmWpfOptionsDialog(new WpfReportOptions(documentModel), licenseValidator, authors))
            {
                if (chooserDialog.ShowDialog() == DialogResult.OK)
                    return chooserDialog.ReportOptions;
                else
                {
                    return new WpfReportOptions { IsUserCanceled = true };
                }
            }
        }
    }
}
