/*
 * Shows a check box for each of the two attachments, each followed by its options control, in one
 * top-down scrolling panel. The constructor loads both option sets from the given WpfReportOptions
 * into their controls. Accept, passed to DialogButtons.Create, checks the license, then
 * IsChoiceValid, and only then copies the data back and sets OK. Subclasses add to the protected
 * panel and override the check.
 */
using System.Windows.Forms;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Forms
{
    /// <summary>
    /// Wybór załącznika wieloletniej prognozy finansowej do wstawienia (prognoza albo przedsięwzięcia)
    /// z jego opcjami. OK przechodzi tylko przy ważnej licencji dodatku.
    /// </summary>
    public class FmWpfRaportChooserOptionsDialog : FmBaseForm
    {
        private readonly ILicenseValidatorService licenseValidator;
        protected readonly CheckBox chbForecast = new CheckBox { AutoSize = true, Text = "Załącznik nr 1 – wieloletnia prognoza finansowa", Checked = true };
        protected readonly CheckBox chbProject = new CheckBox { AutoSize = true, Text = "Załącznik nr 2 – wykaz przedsięwzięć do WPF" };
        private readonly WpfForecastOptionsControl forecastOptions = new WpfForecastOptionsControl();
        private readonly WpfProjectOptionsControl projectOptions = new WpfProjectOptionsControl();
        protected readonly FlowLayoutPanel list = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };

        public FmWpfRaportChooserOptionsDialog(WpfReportOptions reportOptions, ILicenseValidatorService licenseValidator)
        {
            this.licenseValidator = licenseValidator;
            ReportOptions = reportOptions;
            Text = GetProgramTitle("Wieloletnia Prognoza Finansowa");
            Size = new System.Drawing.Size(620, 640);
            forecastOptions.LoadData(reportOptions.WpfForecast);
            projectOptions.LoadData(reportOptions.ProjectWpf);
            list.Controls.AddRange(new Control[] { chbForecast, forecastOptions, chbProject, projectOptions });
            Controls.Add(list);
            Controls.Add(DialogButtons.Create(this, Accept));
        }

        public WpfReportOptions ReportOptions { get; }

        /// <summary>
        /// Czy można przyjąć wybór: co najmniej jeden załącznik i poprawne opcje.
        /// </summary>
        protected virtual bool IsChoiceValid()
        {
            // Both option controls must be valid even when only one attachment is checked.
            return (chbForecast.Checked || chbProject.Checked) && forecastOptions.isValid() && projectOptions.isValid();
        }

        private void Accept()
        {
            // The license is checked first, so an unregistered copy sees only the license warning;
            // either warning returns without setting DialogResult.
            if (!licenseValidator.IsRegister())
            {
                MessageBox.Show(this, Consts.LICENSE_IS_NOT_VALID, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!IsChoiceValid())
            {
                MessageBox.Show(this, "Wybierz załącznik i uzupełnij jego opcje.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Both option sets are read back even for an unchecked attachment; its check box only
            // sets ShowInRaport.
            ReportOptions.WpfForecast = forecastOptions.GetData();
            ReportOptions.ProjectWpf = projectOptions.GetData();
            ReportOptions.WpfForecast.ShowInRaport = chbForecast.Checked;
            ReportOptions.ProjectWpf.ShowInRaport = chbProject.Checked;
            DialogResult = DialogResult.OK;
        }
    }
}
