/*
 * Shows two labelled text fields, the template name and number; the caller sets their texts before
 * showing and reads them after it closes, and nothing checks what is typed.
 */
using DevExpress.XtraEditors;

namespace Legislator.Forms
{
    /// <summary>
    /// The name and number of a document template (TemplateFilesControllerSingleton.EditTemplateName).
    /// </summary>
    public class TemplateDialogForm : DialogFormBase
    {
        private readonly TextEdit name;
        private readonly TextEdit number;

        public TemplateDialogForm()
        {
            Text = "Szablon";
            name = AddRow("Nazwa szablonu:", new TextEdit());
            number = AddRow("Numer szablonu:", new TextEdit());
        }

        public string TemplateName { get => name.Text; set => name.Text = value; }

        public string TemplateNumber { get => number.Text; set => number.Text = value; }
    }
}
