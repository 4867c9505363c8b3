/*
 * Collects the parent element and the heading for a new text attachment in a modal dialog. The
 * constructor flattens the caller's TreeView into a list of elements with indentation prefixes and
 * binds that list to the parent combo. The combo's Format handler shows the prefixes, and the
 * heading values passed in are kept so they can be restored. Choosing any entry after the first
 * renumbers the attachment and clears the rest of the heading. OK builds the heading text and
 * closes only when it is complete, so a non-null AttachmentText after closing means the user
 * confirmed.
 */
using LegislatorWord.DocTree;
using LegislatorWord.Document.Main;
using LegislatorWord.Document.Main.Providers;
using LegislatorWord.Document.UserControlsAndForms.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LegislatorWord.Document.UserControlsAndForms.Forms
{
    /// <summary>
    /// Adding a text attachment (the counterpart of frmNewBinaryAttachment for attachments whose
    /// content is typed in the document): the parent element, the heading (number, "do" document
    /// type, issuing body, date) in the attachment control, the title, a section break before the
    /// heading and, for a picture attachment, the picture's file. AttachmentText stays null when
    /// the user cancels or the heading is incomplete.
    /// </summary>
    public class frmNewAttachment : Form
    {
        /// <summary>
        /// When set, the heading holds only the attachment name and number, without the "do" lines.
        /// </summary>
        private readonly bool attachmentsMin;
        private readonly bool imageAttachment;
        /// <summary>
        /// These are the heading values passed in, kept so attCtrl can be restored when the first
        /// entry is chosen again.
        /// </summary>
        private readonly string mNr;
        private readonly string mDocType;
        private readonly string mOrganWyd;
        private readonly string mDate;
        private readonly List<ITreeElem<IDocumentElement>> nodes = new List<ITreeElem<IDocumentElement>>();
        /// <summary>
        /// Holds the indentation for each element and is read by cbParents_Format. The placeholder
        /// for an untagged node has no entry here, so it is shown without indent.
        /// </summary>
        private readonly Dictionary<ITreeElem<IDocumentElement>, string> prefixes = new Dictionary<ITreeElem<IDocumentElement>, string>();
        private IAttachmentsManager _attachmentsManager;
        private string attText;

        private ComboBox cbParents;
        private AttachmentControl attCtrl;
        private CheckBox chkAttachmentBreak;
        private TextBox txtTitle;
        private TextBox txtImage;
        private Button btnImage;
        private Button btnOK;
        private Button btnCancel;

        public frmNewAttachment(string nr, string docType, string organWyd, string date, TreeView tViewNodes, bool attachmentsMin, bool imageAttachment)
        {
            InitializeComponent();
            _attachmentsManager = new AttachmentsManager();
            this.attachmentsMin = attachmentsMin;
            this.imageAttachment = imageAttachment;
            mNr = attCtrl.Nr = nr;
            mDocType = attCtrl.DocType = docType;
            mOrganWyd = attCtrl.OrganWyd = organWyd;
            mDate = attCtrl.Date = date;
            // The picture file controls are enabled only for a picture attachment, which matches
            // how ImagePath and BuildAttachmentText treat the file.
            txtImage.Enabled = btnImage.Enabled = imageAttachment;
            if (tViewNodes != null)
            {
                foreach (TreeNode tn in tViewNodes.Nodes)
                {
                    AddNode(tn, "");
                }
            }
            // The Format handler is attached before the data source is set, so the items show
            // their prefixes from the start.
            cbParents.FormattingEnabled = true;
            cbParents.Format += cbParents_Format;
            cbParents.DataSource = nodes;
            cbParents.DisplayMember = "TextOnTreeNode";
        }

        /// <summary>
        /// Selects the parent with the same tree paragraph number, when it is in the list.
        /// </summary>
        public new ITreeElem<IDocumentElement> Parent
        {
            set
            {
                if (value == null) return;
                foreach (ITreeElem<IDocumentElement> el in nodes)
                {
                    // Elements are matched by tree paragraph number rather than by reference, and
                    // only those with a Key. When nothing matches, the selection is left
                    // unchanged.
                    if (el.ParagraphNumberOnTree == value.ParagraphNumberOnTree && el.Key != null)
                    {
                        cbParents.SelectedItem = el;
                        break;
                    }
                }
            }
        }

        public string AttachmentText { get { return attText; } }

        public string Title
        {
            get { return txtTitle.Text; }
            set { txtTitle.Text = value; }
        }

        public bool AttachmentBreak { get { return chkAttachmentBreak.Checked; } }

        /// <summary>The picture's file for a picture attachment, else null.</summary>
        public string ImagePath { get { return imageAttachment && !string.IsNullOrWhiteSpace(txtImage.Text) ? txtImage.Text : null; } }

        /// <summary>
        /// The heading written into the document: "Załącznik nr N" and, unless attachments carry
        /// only their number, "do" the document type, the issuing body and the date, each in its
        /// own paragraph. Null while the attachment control's required fields are empty or a
        /// picture attachment has no file.
        /// </summary>
        public string BuildAttachmentText()
        {
            if (!attCtrl.Validate())
            {
                return null;
            }
            if (imageAttachment && string.IsNullOrWhiteSpace(txtImage.Text))
            {
                return null;
            }
            // Example: with name "N", number "2", document type "uchwały", body "Rady" and date
            // "D", this gives "N 2 \rdo uchwały\rRady\rD", and with attachmentsMin only "N 2 ". A
            // null body drops its line, a null date adds nothing, and \r separates Word
            // paragraphs.
            return attCtrl.AttachmentName + " " + (!string.IsNullOrEmpty(attCtrl.Nr) ? attCtrl.Nr + " " : "") +
                (attachmentsMin ? "" : "\rdo " + attCtrl.DocType +
                 "\r" + (attCtrl.OrganWyd != null ? attCtrl.OrganWyd + "\r" : "") +
                 (attCtrl.Date ?? ""));
        }

        /// <summary>
        /// Walks the tree depth-first, so each child follows its parent in the list and gets seven
        /// more spaces of indent per level. A node without an element in its Tag becomes a
        /// "DOKUMENT GŁÓWNY" placeholder, and its children are not visited.
        /// </summary>
        private void AddNode(TreeNode n, string spaces)
        {
            var ele = n.Tag as ITreeElem<IDocumentElement>;
            if (ele != null)
            {
                prefixes[ele] = spaces;
                nodes.Add(ele);
                foreach (TreeNode tn in n.Nodes)
                {
                    AddNode(tn, "       " + spaces);
                }
            }
            else
            {
                ele = new TreeElem<IDocumentElement>();
                ele.TextOnTreeNode = "DOKUMENT GŁÓWNY";
                nodes.Add(ele);
            }
        }

        private void cbParents_Format(object sender, ListControlConvertEventArgs e)
        {
            string prefix;
            var ele = e.ListItem as ITreeElem<IDocumentElement>;
            if (ele != null && prefixes.TryGetValue(ele, out prefix))
            {
                // e.Value already holds the DisplayMember text. For example, a child of a
                // top-level element whose tree text is "Art. 1" is shown as seven spaces followed
                // by "Art. 1".
                e.Value = prefix + e.Value;
            }
        }

        private void cbParents_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A parent other than the main document numbers the attachment among that parent's
            // attachments and clears the heading; the main document restores the given heading.
            if (cbParents.SelectedIndex > 0)
            {
                attCtrl.Nr = _attachmentsManager.GetNrOfAttachment(cbParents.SelectedItem as ITreeElem<IDocumentElement>).ToString();
                attCtrl.DocType = "";
                attCtrl.OrganWyd = "";
                attCtrl.Date = "";
            }
            else
            {
                attCtrl.Nr = mNr;
                attCtrl.DocType = mDocType;
                attCtrl.OrganWyd = mOrganWyd;
                attCtrl.Date = mDate;
            }
        }

        private void btnImage_Click(object sender, EventArgs e)
        {
            using (var ofd = new OpenFileDialog())
            {
                // Only common raster image types are offered. The chosen path goes into txtImage
                // and is later checked only for being non-blank.
                ofd.Filter = "Obrazy|*.png;*.jpg;*.jpeg;*.bmp;*.gif;*.tif;*.tiff";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    txtImage.Text = ofd.FileName;
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A null result keeps the dialog open. The warning asks for the file when that is what
            // is missing, and otherwise for the required heading fields.
            attText = BuildAttachmentText();
            if (attText == null)
            {
                WordMain.ShowWarning(imageAttachment && string.IsNullOrWhiteSpace(txtImage.Text)
                    ? "Podaj ścieżkę do pliku!"
                    : "Wszystkie wymagane pola (oznaczone żółtym kolorem) muszą być wypełnione!");
                return;
            }
            // Closes without setting DialogResult, so callers tell success from a non-null
            // AttachmentText.
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // A cancel always leaves AttachmentText null.
            attText = null;
            Close();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Controls.Add(new Label { Text = "Element nadrzędny:", Location = new Point(12, 15), AutoSize = true });
            cbParents = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(119, 11), Size = new Size(369, 21) };
            cbParents.SelectedIndexChanged += cbParents_SelectedIndexChanged;
            chkAttachmentBreak = new CheckBox { Text = "wstaw znak podziału sekcji przed nagłówkiem załącznika", Location = new Point(16, 42), AutoSize = true };
            attCtrl = new AttachmentControl { Location = new Point(16, 68), Size = new Size(472, 91) };
            Controls.Add(new Label { Text = "Tytuł załącznika:", Location = new Point(12, 170), AutoSize = true });
            txtTitle = new TextBox { Location = new Point(119, 167), Size = new Size(369, 20) };
            Controls.Add(new Label { Text = "Plik obrazu:", Location = new Point(12, 199), AutoSize = true });
            txtImage = new TextBox { Location = new Point(119, 196), Size = new Size(296, 20) };
            btnImage = new Button { Text = "Wybierz", Location = new Point(421, 195), Size = new Size(67, 23) };
            btnImage.Click += btnImage_Click;
            btnOK = new Button { Text = "Wstaw", Location = new Point(332, 236), Size = new Size(75, 23) };
            btnOK.Click += btnOK_Click;
            btnCancel = new Button { Text = "Anuluj", Location = new Point(413, 236), Size = new Size(75, 23) };
            btnCancel.Click += btnCancel_Click;
            Controls.AddRange(new Control[] { cbParents, chkAttachmentBreak, attCtrl, txtTitle, txtImage, btnImage, btnOK, btnCancel });
            AcceptButton = btnOK;
            ClientSize = new Size(500, 271);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Dodawanie załącznika";
            Name = "frmNewAttachment";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
