/*
 * Asks the user for report options through a modal dialog seeded with options built from the
 * planning document. OK returns the dialog's options; any other result returns options flagged as
 * canceled.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Forms;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service;
using System.Windows.Forms;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Services
{
    public class WpfRaportChooserOptionsService : IWpfOptionsService
    {
        public ILicenseValidatorService licenceValidtor { get; set; }

        public WpfRaportChooserOptionsService(ILicenseValidatorService licenceValidtor)
        {
            this.licenceValidtor = licenceValidtor;
        }
        public WpfRaportChooserOptionsService()
        {
            // The parameterless constructor supplies its own license validator, which is handed to
            // the dialog.
            this.licenceValidtor = new LicenseValidatorService();
        }
        public WpfReportOptions GetUserOptions(PlaningDocumentModel documentModel)
        {

            // The using block disposes the dialog once its options have been read.
            using (var chooserDialog = new FmWpfRaportChooserOptionsDialog(new WpfReportOptions(documentModel), licenceValidtor))
            {
                if (chooserDialog.ShowDialog() == DialogResult.OK)
                    return chooserDialog.ReportOptions;
                else
                    return new WpfReportOptions { IsUserCanceled = true };
            }


        }

    }
}
