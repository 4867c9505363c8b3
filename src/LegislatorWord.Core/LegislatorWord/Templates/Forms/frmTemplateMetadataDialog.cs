/*
 * A modal dialog lets the user edit a template's descriptive fields and writes the result into a
 * Word document's legislator metadata. SetTemplateMetadataDialog reads the document's info through
 * the controller, or uses a source document's template info when one is given, and fills the form
 * through the TemplateInfo setter. After OK it reads the trimmed fields back through the getter
 * and adds identity, dates and author. It then marks the info as a template and saves it with a
 * first-page image, returning the registry element through the out parameter. Cancel returns false
 * before anything is written.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using LegislatorWord.Common.Configuration;
using LegislatorWord.Configuration;
using Microsoft.Office.Interop.Word;

namespace LegislatorWord.Templates.Forms
{
    /// <summary>
    /// Okno metryki szablonu: nazwa, kategoria, rodzaj, autor i opisy. Zatwierdzenie zapisuje
    /// metrykę w informacji legislatora dokumentu i w rejestrze szablonów (SetLegislatorInfo), a
    /// zwraca wpis rejestru.
    /// </summary>
    public class frmTemplateMetadataDialog : Form
    {
        private readonly TextBox txtName = new TextBox { Width = 320 };
        private readonly TextBox txtCategory = new TextBox { Width = 320 };
        private readonly TextBox txtType = new TextBox { Width = 320 };
        private readonly TextBox txtAuthor = new TextBox { Width = 320 };
        private readonly TextBox txtShortDescription = new TextBox { Width = 320 };
        private readonly TextBox txtDescription = new TextBox { Width = 320, Height = 80, Multiline = true };
        private readonly CheckBox chkFavourite = new CheckBox { Text = "ulubiony", AutoSize = true };

        public frmTemplateMetadataDialog()
        {
            Text = "Metryka szablonu";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
            AddRow(table, "Nazwa:", txtName);
            AddRow(table, "Kategoria:", txtCategory);
            AddRow(table, "Rodzaj:", txtType);
            AddRow(table, "Autor:", txtAuthor);
            AddRow(table, "Krótki opis:", txtShortDescription);
            AddRow(table, "Opis:", txtDescription);
            // An empty label keeps the checkbox in the second column, aligned under the text
            // boxes.
            AddRow(table, "", chkFavourite);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(cancel);
            // With right-to-left flow the first control added sits at the far right, so Anuluj
            // ends up to the right of OK.
            buttons.Controls.Add(ok);
            AddRow(table, "", buttons);
            Controls.Add(table);
            AcceptButton = ok;
            CancelButton = cancel;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ok.Click += (s, e) =>
            {
                // A template is found in the registry by its name, so it cannot be empty.
                if (string.IsNullOrWhiteSpace(txtName.Text))
                {
                    MessageBox.Show(this, "Podaj nazwę szablonu.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // The OK button has already set the form's DialogResult when this handler
                    // runs, so resetting it to None stops the close and keeps the entered values.
                    DialogResult = DialogResult.None;
                }
            };
        }

        /// <summary>
        /// Each call adds exactly two controls, and with two columns the table pairs them into one
        /// row, so every call must pass both a label and a control.
        /// </summary>
        private static void AddRow(TableLayoutPanel table, string label, Control control)
        {
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(control);
        }

        /// <summary>
        /// Pola okna wypełnione metryką szablonu i odczytane z powrotem do niej.
        /// </summary>
        public LegislatorTemplateInfo TemplateInfo
        {
            get
            {
                // A new object is built on each read, so later changes to it do not reach the
                // form; Id, dates, ModifiedBy and NewTemplateFileName are left unset here.
                return new LegislatorTemplateInfo
                {
                    Name = txtName.Text.Trim(),
                    Category = txtCategory.Text.Trim(),
                    Type = txtType.Text.Trim(),
                    Author = txtAuthor.Text.Trim(),
                    ShortDescription = txtShortDescription.Text.Trim(),
                    Description = txtDescription.Text.Trim(),
                    Favourite = chkFavourite.Checked
                };
            }
            set
            {
                // value must not be null, which is why the caller substitutes an empty
                // LegislatorTemplateInfo.
                txtName.Text = value.Name;
                txtCategory.Text = value.Category;
                txtType.Text = value.Type;
                txtAuthor.Text = value.Author;
                txtShortDescription.Text = value.ShortDescription;
                txtDescription.Text = value.Description;
                chkFavourite.Checked = value.Favourite;
            }
        }

        /// <summary>
        /// Pokazuje metrykę szablonu dokumentu (dla nowego szablonu ze wzoru: metrykę wzoru) i po
        /// zatwierdzeniu zapisuje ją w dokumencie jako szablonie. Zwraca false po anulowaniu.
        /// </summary>
        public static bool SetTemplateMetadataDialog(Document doc, Document fromDocument, out XElement template, IWin32Window parent)
        {
            template = null;
            ILegislatorInfoController controller = new LegislatorInfoControllerImp(LegislatorInfoController.ApiController);
            // A document with no legislator info gets a blank one with empty paths, so the save
            // below can still run.
            LegislatorInfo info = controller.GetLegislatorInfo(doc) ?? new LegislatorInfo { ZipxFilePath = string.Empty, DocxFilePath = string.Empty };
            LegislatorTemplateInfo source = info.TemplateInfo;
            if (fromDocument != null)
            {
                LegislatorInfo fromInfo = controller.GetLegislatorInfo(fromDocument);
                // Only the prefilled fields come from fromDocument; info, which is written back,
                // still belongs to doc.
                if (fromInfo != null && fromInfo.TemplateInfo != null) source = fromInfo.TemplateInfo;
            }
            using (var form = new frmTemplateMetadataDialog())
            {
                form.TemplateInfo = source ?? new LegislatorTemplateInfo();
                if (form.ShowDialog(parent) != DialogResult.OK) return false;
                LegislatorTemplateInfo edited = form.TemplateInfo;
                // A template described anew keeps its identity and creation date when it had one.
                bool sameTemplate = fromDocument == null && info.TemplateInfo != null;
                // Re-describing a template with Id "abc" keeps "abc", but a template made from
                // another document always gets a new id, even though the form showed that
                // document's data.
                edited.Id = sameTemplate && !string.IsNullOrEmpty(info.TemplateInfo.Id) ? info.TemplateInfo.Id : CommonSharedStringExtensions.GenerateId(string.Empty);
                edited.CreateDate = sameTemplate && info.TemplateInfo.CreateDate != DateTime.MinValue ? info.TemplateInfo.CreateDate : DateTime.Now;
                edited.ModifiedDate = DateTime.Now;
                edited.ModifiedBy = Environment.UserName;
                // The form's getter does not carry this value, so it is copied from the document's
                // own info; SaveToXml uses it for the stored path and then clears it.
                edited.NewTemplateFileName = info.TemplateInfo != null ? info.TemplateInfo.NewTemplateFileName : null;
                info.IsTemplate = true;
                info.TemplateInfo = edited;
                // IsTemplate and TemplateInfo are both set just above, so this call writes the
                // registry entry and renders the image because true is passed.
                template = controller.SetLegislatorInfo(doc, info, true);
                return true;
            }
        }
    }
}
