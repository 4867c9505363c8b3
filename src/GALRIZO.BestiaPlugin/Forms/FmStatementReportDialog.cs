/*
 * Builds a row for each statement part held by the part manager. On OK it writes the user's
 * choices back into those same part objects, where the creator later reads them. The constructor
 * first initializes the manager's parts and gives each one the active paragraph mappings from the
 * plugin settings. Rows are matched to parts by index, so GetAllParts must return the parts in the
 * same order both times. Generated parts are numbered in separate paragraph and attachment
 * sequences.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.Service;

namespace GALRIZO.BestiaPlugin.Forms
{
    /// <summary>
    /// Kreator sprawozdania z wykonania budżetu: części sprawozdania z danymi pliku, z tytułem,
    /// miejscem w akcie i opcjami każdej części; ustawia części w menedżerze, z którego kreator je
    /// potem bierze. Części dostają aktywne mapowania paragrafów z ustawień dodatku. OK przechodzi
    /// tylko przy ważnej licencji dodatku.
    /// </summary>
    public class FmStatementReportDialog : FmBaseForm
    {
        private readonly ILicenseValidatorService licenseValidator;
        private readonly StatementCreatorReportPartManager partManager;
        private readonly List<ReportPartRow> rows = new List<ReportPartRow>();

        public FmStatementReportDialog(StatementCreatorReportPartManager partManager, PluginConfigFileService configService, ILicenseValidatorService licenseValidator)
        {
            this.partManager = partManager;
            this.licenseValidator = licenseValidator;
            Text = GetProgramTitle("Kreator sprawozdania z wykonania budżetu");
            Size = new System.Drawing.Size(580, 640);
            // This must run before GetAllParts so that the rows are built from initialized parts.
            partManager.InitializeReportParts();
            // The same options object is assigned to every part.
            var paragraphOptions = configService.PluginSettings.GetActiveParagrafOptions;
            var list = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            foreach (var part in partManager.GetAllParts())
            {
                part.ParagraphOptions = paragraphOptions;
                var title = string.IsNullOrEmpty(part.OptionalTitle) ? part.ReportElementDescription : part.OptionalTitle;
                // Excel attachments are not offered here, so a stored Excel kind is shown as
                // Attachment by ReportPartRow.
                var row = new ReportPartRow(part.ReportElementDescription, part.ContainsSoruceToGenerateElement, title, part.GenerateOutputKind, false, part.ReportConfigControll as Control);
                rows.Add(row);
                list.Controls.Add(row);
            }
            Controls.Add(list);
            Controls.Add(DialogButtons.Create(this, Accept));
        }

        private void Accept()
        {
            if (!licenseValidator.IsRegister())
            {
                MessageBox.Show(this, Consts.LICENSE_IS_NOT_VALID, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            int paragraph = 0, attachment = 0;
            // The list is fetched again rather than kept, so rows[i] must still be the row built
            // for parts[i].
            var parts = partManager.GetAllParts();
            for (int i = 0; i < parts.Count; i++)
            {
                var part = parts[i];
                var row = rows[i];
                part.Generate = row.Enabled && row.Generate.Checked;
                // A part with invalid options stops Accept. Parts earlier in the list already
                // carry the new values.
                if (part.Generate && part.ReportConfigControll != null && !part.ReportConfigControll.IsValid())
                {
                    MessageBox.Show(this, $"Ustawienia części \"{part.ReportElementDescription}\" są niekompletne.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                part.OptionalTitle = row.Title.Text;
                part.GenerateOutputKind = row.Kind;
                part.GenerateAsParagraph = row.Kind == GenerateOutputKind.Paragraph;
                // Parts that are not generated get an empty number. Generated paragraph, skipped
                // part and generated attachment give "1", "" and "1".
                part.ElementNumber = part.Generate ? (part.GenerateAsParagraph ? ++paragraph : ++attachment).ToString() : string.Empty;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
