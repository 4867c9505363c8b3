/*
 * Builds one row for each budget-resolution element except None, from the part that a
 * CreatorReportPartManager returns for that element. Parts and rows are held in two parallel lists
 * that share an index. After the license check, Accept copies each row's choices back into its
 * part and validates the options of generated parts. It then numbers generated paragraphs and
 * attachments in two separate sequences. The whole list, including parts that are not generated,
 * is then exposed through ReportPartsConfiguration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.Model.Config;
using GALRIZO.BestiaPlugin.ReportsBudged.Service;
using GALRIZO.BestiaPlugin.Service;

namespace GALRIZO.BestiaPlugin.Forms
{
    /// <summary>
    /// Kreator uchwały budżetowej: części uchwały z danymi pliku Besti@ (treść, dochody, wydatki, ...),
    /// z tytułem, miejscem w akcie i opcjami każdej części. Po OK części do generowania mają kolejne
    /// numery paragrafów i załączników. OK przechodzi tylko przy ważnej licencji dodatku.
    /// </summary>
    public class FmBudgedReportZipxOptions : FmBaseForm
    {
        private readonly ILicenseValidatorService licenseValidator;
        /// <summary>
        /// parts[i] and rows[i] describe the same element. Both lists are filled together here and
        /// read together in Accept.
        /// </summary>
        private readonly List<CreatorReportPart> parts = new List<CreatorReportPart>();
        private readonly List<ReportPartRow> rows = new List<ReportPartRow>();

        public FmBudgedReportZipxOptions(BudgedCreatorSourceService sourceService, ICreatorOptionsConfiguration creatorOptions, ILicenseValidatorService licenseValidator)
        {
            this.licenseValidator = licenseValidator;
            Text = GetProgramTitle("Kreator uchwały budżetowej");
            Size = new System.Drawing.Size(580, 640);
            var manager = new CreatorReportPartManager(sourceService, creatorOptions);
            var list = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            foreach (BudgedCreatorReportElement element in Enum.GetValues(typeof(BudgedCreatorReportElement)))
            {
                if (element == BudgedCreatorReportElement.None)
                {
                    continue;
                }
                var part = manager.GetReportPart(element);
                // An empty custom title falls back to the element description.
                var title = string.IsNullOrEmpty(part.OptionalTitle) ? part.ReportElementDescription : part.OptionalTitle;
                // Excel attachments are offered in this creator. A part without source data gives
                // a disabled row.
                var row = new ReportPartRow(part.ReportElementDescription, part.ContainsSourceToGenerateElement, title, part.GenerateOutputKind, true, part.ReportConfigControl as Control);
                // The resolution text is the body of the act, never a paragraph or an attachment.
                row.OutputKind.Visible = row.Title.Visible = element != BudgedCreatorReportElement.BudgedText;
                parts.Add(part);
                rows.Add(row);
                list.Controls.Add(row);
            }
            Controls.Add(list);
            Controls.Add(DialogButtons.Create(this, Accept));
        }

        /// <summary>
        /// Wszystkie części (także niegenerowane), ustawione tak, jak wybrał użytkownik.
        /// </summary>
        public List<CreatorReportPart> ReportPartsConfiguration { get; private set; }

        private void Accept()
        {
            if (!licenseValidator.IsRegister())
            {
                MessageBox.Show(this, Consts.LICENSE_IS_NOT_VALID, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The counters are independent. Generated parts in the order paragraph, attachment,
            // paragraph get the numbers 1, 1, 2.
            int paragraph = 0, attachment = 0;
            for (int i = 0; i < parts.Count; i++)
            {
                var part = parts[i];
                var row = rows[i];
                // A row disabled for lack of data never generates, whatever its checkbox shows.
                part.Generate = row.Enabled && row.Generate.Checked;
                // The resolution text only gets its Generate flag. Its title, output kind and
                // number stay as the manager set them, and its options are not validated.
                if (part.ReportElement == BudgedCreatorReportElement.BudgedText)
                {
                    continue;
                }
                // The first part with invalid options stops Accept. Parts earlier in the list have
                // already been updated, but DialogResult is not set.
                if (part.Generate && part.ReportConfigControl != null && !part.ReportConfigControl.IsValid())
                {
                    MessageBox.Show(this, $"Ustawienia części \"{part.ReportElementDescription}\" są niekompletne.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Title and output kind are stored even for parts that are not generated.
                part.OptionalTitle = row.Title.Text;
                part.GenerateOutputKind = row.Kind;
                part.GenerateAsParagraph = row.Kind == GenerateOutputKind.Paragraph;
                if (part.Generate)
                {
                    // Parts that are not generated keep whatever ElementNumber they already had.
                    part.ElementNumber = (part.GenerateAsParagraph ? ++paragraph : ++attachment).ToString();
                }
            }
            // A new list is built, but it holds the same part objects the rows were built from.
            ReportPartsConfiguration = parts.ToList();
            DialogResult = DialogResult.OK;
        }
    }
}
