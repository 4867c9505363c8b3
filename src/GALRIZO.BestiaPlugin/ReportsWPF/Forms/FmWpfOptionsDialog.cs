/*
 * Extends the attachment chooser with a combo box for the body that adopts the resolution, filled
 * with the given authors' nominative names. The constructor preselects an author and appends a
 * label and the combo to the inherited panel. The base Accept calls the overridden IsChoiceValid,
 * which stores the combo text in the header before any check runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service;
using VELVENEX.Editor.Plugins.Core.API;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Forms
{
    /// <summary>
    /// Kreator uchwały w sprawie wieloletniej prognozy finansowej: załączniki z opcjami jak przy
    /// wyborze raportu oraz organ w mianowniku, który podejmuje uchwałę (z organów edytora).
    /// </summary>
    public class FmWpfOptionsDialog : FmWpfRaportChooserOptionsDialog
    {
        private readonly ComboBox cmbBody = new ComboBox { Width = 400 };

        public FmWpfOptionsDialog(WpfReportOptions reportOptions, ILicenseValidatorService licenseValidator, IEnumerable<ILegalActAuthor> authors)
            : base(reportOptions, licenseValidator)
        {
            reportOptions.IsWizzard = true;
            chbProject.Checked = true;
            var body = reportOptions.DocumentHeader?.Body ?? string.Empty;
            var authorList = (authors ?? Enumerable.Empty<ILegalActAuthor>()).ToList();
            cmbBody.Items.AddRange(authorList.Select(a => a.NameNominative).ToArray<object>());
            // The header body is matched against both genitive and nominative names, falling back
            // to the author marked as default; with no match either way, the raw body text is
            // shown.
            var author = authorList.FirstOrDefault(a => a.NameGenetive == body || a.NameNominative == body) ?? authorList.FirstOrDefault(a => a.IsDefault);
            cmbBody.Text = author != null ? author.NameNominative : body;
            list.Controls.Add(new Label { AutoSize = true, Text = "Organ podejmujący uchwałę:" });
            list.Controls.Add(cmbBody);
        }

        protected override bool IsChoiceValid()
        {
            if (ReportOptions.DocumentHeader != null)
            {
                // This is written before validation, so the header keeps the typed name even when
                // the check then fails.
                ReportOptions.DocumentHeader.BodyNominativeName = cmbBody.Text;
            }
            // A blank body name blocks acceptance even when the base checks pass.
            return base.IsChoiceValid() && !string.IsNullOrWhiteSpace(cmbBody.Text);
        }
    }
}
