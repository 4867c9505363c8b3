/*
 * A dialog that collects a binary PDF attachment and the text of its heading before insertion. The
 * constructor walks the given tree view into a flat, indented list of parent elements bound to a
 * combo box. Picking a parent refills the number and heading fields, and the heading checkbox
 * decides which panel is enabled and checked. OK validates, builds AttachmentText in one of two
 * formats and closes. The caller then reads AttachmentText, FilePath, Title, AttachmentBreak and
 * WithHeader from the closed form.
 */
using LegislatorWord.Document.Main;
using LegislatorWord.Document.Main.Providers;
using LegislatorWord.Document.UserControlsAndForms.Controls;
using LegislatorWord.DocTree;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LegislatorWord.Document.UserControlsAndForms.Forms
{
    /// <summary>
    /// Used as a modal dialog whose public getters are read after it closes. AttachmentText is the
    /// only member that tells Cancel apart from a successful insert.
    /// </summary>
    public class frmNewBinaryAttachment : Form
    {
        private string attText;
        private bool attachmentsMin;
        private IAttachmentsManager _attachmentsManager;
        /// <summary>
        /// The four m-fields keep the constructor's heading values so that choosing the first
        /// parent entry can put them back after another entry has overwritten the control.
        /// </summary>
        private string mDocType = "";
        private string mOrganWyd = "";
        private string mdate = "";
        private string mNr = "";
        private string docTypeWithoutNr = "";
        /// <summary>
        /// Bound directly as the combo box data source, so list index equals combo index. Index 0
        /// is the first top-level tree node, which the selection handler treats as the
        /// constructor's own values.
        /// </summary>
        private List<ITreeElem<IDocumentElement>> nodes = new List<ITreeElem<IDocumentElement>>();
        /// <summary>
        /// Holds only elements that came from real tree tags. Placeholder entries are never added,
        /// so the Format handler shows them without indent.
        /// </summary>
        private readonly Dictionary<ITreeElem<IDocumentElement>, string> prefixes = new Dictionary<ITreeElem<IDocumentElement>, string>();

        #region Form NewAttachment
        /// <summary>
        /// Used on its own, this leaves the parent list empty and unbound. Only the other
        /// constructor fills it.
        /// </summary>
        public frmNewBinaryAttachment()
        {
            InitializeComponent();

            InitializeFields();
        }

        public frmNewBinaryAttachment(string nr, string docType, string organWyd, string date, System.Windows.Forms.TreeView tViewNodes, bool attachmentsMin, string docTypeWithoutNr)
            : this()
        {
            // Each chained assignment stores the value both in the backing field and in the
            // attachment control, so the two start equal.
            this.mNr = this.attCtrl.Nr = nr;
            this.mDocType = this.attCtrl.DocType = docType;
            this.mOrganWyd = this.attCtrl.OrganWyd = organWyd;
            this.mdate = this.attCtrl.Date = date;
            this.txtNr.Text = nr;
            this.txtDocType.Text = this.attCtrl.DocType;
            this.attachmentsMin = attachmentsMin;
            this.docTypeWithoutNr = docTypeWithoutNr;
            // Top-level nodes start with an empty prefix, so they show flush left.
            foreach (TreeNode tn in tViewNodes.Nodes)
            {
                AddNode(tn, "");
            }
            // Binding the data source can raise SelectedIndexChanged. The attachments manager is
            // already set up by InitializeFields in the chained constructor, so that handler can
            // run here.
            this.cbParents.Format += this.cbParents_Format;
            this.cbParents.DataSource = this.nodes;
        }

        /// <summary>
        /// Matches by ParagraphNumberOnTree, not by reference. An exception from one element only
        /// skips that element, and the search goes on with the rest.
        /// </summary>
        public ITreeElem<IDocumentElement> Parent
        {
            // A null value throws inside the try on every element and is swallowed, so the
            // selection is left as it was. A match raises SelectedIndexChanged, which overwrites
            // the number and heading fields.
            set
            {
                foreach (ITreeElem<IDocumentElement> el in nodes)
                {
                    try
                    {
                        if (el.ParagraphNumberOnTree == value.ParagraphNumberOnTree)
                        {
                            cbParents.SelectedItem = el;
                            break;
                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Walks the tree depth first, so the list order matches the tree order and each level adds
        /// seven more leading spaces. The spaces are only shown in the list, so the tree elements
        /// themselves are not changed. A node without an element tag becomes a new
        /// "DOKUMENT GŁÓWNY" entry, and its child nodes are not visited.
        /// </summary>
        private void AddNode(TreeNode n, string spaces)
        {
            // Example: a root at prefix "" gets children at seven spaces and grandchildren at
            // fourteen.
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

        /// <summary>
        /// e.Value arrives holding the item's default display text, and the stored prefix is put in
        /// front of it. Items missing from the dictionary keep that text unchanged.
        /// </summary>
        private void cbParents_Format(object sender, ListControlConvertEventArgs e)
        {
            string prefix;
            var ele = e.ListItem as ITreeElem<IDocumentElement>;
            if (ele != null && this.prefixes.TryGetValue(ele, out prefix))
            {
                e.Value = prefix + e.Value;
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.attText = null;
            this.Close();
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // AttachmentText stays null unless validation passes, and Cancel also sets it to null.
            // Callers can read null as "nothing inserted".
            if (Validate())
            {
                if (chkHeader.Checked)
                {
                    // Used when the file already holds the heading, so this is a single line. For
                    // example, number "2" and type "ustawy" give "Załącznik nr 2 do ustawy". With
                    // attachmentsMin the "do ..." part is dropped. An empty type box falls back to
                    // docTypeWithoutNr.
                    this.attText = "Załącznik " + (!string.IsNullOrEmpty(this.txtNr.Text) ? "nr " + this.txtNr.Text + " " : "") + 
                        (this.attachmentsMin ? "" : "do " + (string.IsNullOrWhiteSpace(this.txtDocType.Text) ? this.docTypeWithoutNr : this.txtDocType.Text));
                }
                else
                {
                    // Builds the heading from the attachment control, with "\r" paragraph breaks
                    // between the number line, the document type, the issuing organ and the date.
                    // A null organ or date is left out.
                    this.attText = this.attCtrl.AttachmentName + " " + (!string.IsNullOrEmpty(this.attCtrl.Nr) ? this.attCtrl.Nr + " " : "") +
                        (this.attachmentsMin ? "" : "\rdo " + this.attCtrl.DocType +
                         "\r" + (this.attCtrl.OrganWyd != null ? this.attCtrl.OrganWyd + "\r" : "") +
                         (this.attCtrl.Date != null ? this.attCtrl.Date : ""));
                }
                // Reached only after validation passes. Otherwise Validate has shown a warning and
                // the form stays open for correction.
                this.Close();
            }
        }

        /// <summary>
        /// The file path is always required. The document type box is required only when the file
        /// holds its own heading. Otherwise the attachment control runs its own validation.
        /// </summary>
        private bool Validate()
        {
            // Only blank text is rejected. The path is not checked for existence or extension
            // here.
            if (string.IsNullOrWhiteSpace(this.txtFile.Text))
            {
                WordMain.ShowWarning("Podaj ścieżkę do pliku!");
                return false;
            }
            if (chkHeader.Checked && string.IsNullOrWhiteSpace(this.txtDocType.Text))
            {
                WordMain.ShowWarning("Wszystkie wymagane pola (oznaczone żółtym kolorem) muszą być wypełnione!");
                return false;
            }
            // While the heading box is checked the attachment control is disabled and its
            // validation is skipped entirely.
            return chkHeader.Checked || this.attCtrl.Validate();
        }

        public string AttachmentText
        {
            get { return this.attText; }
        }

        /// <summary>
        /// Returned even while the title panel is disabled. The caller decides whether it applies
        /// by checking the title checkbox state indirectly through the heading choice.
        /// </summary>
        public string Title
        {
            get { return this.txtTitle.Text; }
            set { this.txtTitle.Text = value; }
        }

        public bool AttachmentBreak
        {
            get
            {
                return this.chkAttachmentBreak.Checked;
            }
        }

        #endregion

        private void cbParents_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, which also takes the restore branch.
            if(this.cbParents.SelectedIndex > 0)
            {
                // Any parent other than the first list entry takes the next number from the
                // attachments manager and clears the heading fields. The first entry restores the
                // values given to the constructor.
                this.attCtrl.Nr = _attachmentsManager.GetNrOfAttachment(this.cbParents.SelectedItem as ITreeElem<IDocumentElement>).ToString();
                this.attCtrl.DocType = "";
                this.attCtrl.OrganWyd = "";
                this.attCtrl.Date = "";
            }
            else
            {
                this.attCtrl.Nr = this.mNr;
                this.attCtrl.DocType = this.mDocType;
                this.attCtrl.OrganWyd = this.mOrganWyd;
                this.attCtrl.Date = this.mdate;
            }
            // The number box is refreshed from NrValue, not from Nr, after either branch.
            this.txtNr.Text = this.attCtrl.NrValue;
            this.txtDocType.Text = this.attCtrl.DocType;
        }

        private void txtNr_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtDocType_TextChanged(object sender, EventArgs e)
        {
            // Yellow when empty, to match the required-field warning shown by Validate.
            this.txtDocType.BackColor = string.IsNullOrWhiteSpace(this.txtDocType.Text) ? SystemColors.Info : SystemColors.Window;
        }

        /// <summary>
        /// The designer starts with the heading box checked, the title box checked and locked, and
        /// the title panel and attachment control disabled. That matches what this handler sets for
        /// the checked state, so it needs no call at startup.
        /// </summary>
        private void chkHeader_CheckedChanged(object sender, EventArgs e)
        {
            // A file that holds the heading is taken to hold the title too, so the title box is
            // forced on and locked. It is unlocked again once the heading box is cleared.
            if (chkHeader.Checked)
            {
                this.chkTitle.Checked = true;
                this.chkTitle.Enabled = false;
            }
            else
            {
                this.chkTitle.Enabled = true;
            }
            // The title entry panel is usable only when the file does not carry the title.
            this.pnlTitle.Enabled = !chkTitle.Checked;
            this.pnlWithHeader.Enabled = chkHeader.Checked;
            this.attCtrl.Enabled = !chkHeader.Checked;
            // The yellow Info colour marks a required field, and the document type counts as
            // required only while the heading box is checked.
            this.txtDocType.BackColor = chkHeader.Checked && string.IsNullOrWhiteSpace(this.txtDocType.Text) ? SystemColors.Info : SystemColors.Window;
        }

        private void chkTitle_CheckedChanged(object sender, EventArgs e)
        {
            this.pnlTitle.Enabled = !chkTitle.Checked;
        }

        /// <summary>
        /// The filter allows only .pdf files. Cancelling the dialog leaves the current path
        /// untouched, and the using block disposes the dialog each time.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "Wszystkie dokumenty|*.pdf;";
                ofd.DefaultExt = "pdf";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    txtFile.Text = ofd.FileName;
                }
            }
        }

        /// <summary>
        /// Gives back the raw text box value, which may also have been typed by hand instead of
        /// picked.
        /// </summary>
        public string FilePath
        {
            get
            {
                return this.txtFile.Text;
            }
        }

        public bool WithHeader
        {
            get
            {
                // True when the file lacks the heading, which is the opposite of chkHeader.
                return !this.chkHeader.Checked;
            }
        }

        private void txtFile_TextChanged(object sender, EventArgs e)
        {
            // Yellow while empty, because the file path is always required.
            this.txtFile.BackColor = string.IsNullOrWhiteSpace(this.txtFile.Text) ? SystemColors.Info : SystemColors.Window;
        }

        /// <summary>
        /// Each form gets its own manager, and the selection handler uses it for the whole life of
        /// the form.
        /// </summary>
        private void InitializeFields()
        {
            _attachmentsManager = new AttachmentsManager();
        }

        private void label6_Click(object sender, EventArgs e)
        {

        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Never assigned in InitializeComponent, so Dispose skips its branch and leaves disposal
        /// of child controls to the base class.
        /// </summary>
        private IContainer components = null;
        private AttachmentControl attCtrl;
        private ComboBox cbParents;
        private Label label1;
        private CheckBox chkAttachmentBreak;
        private TextBox txtTitle;
        private Label label5;
        private CheckBox chkHeader;
        private Label label2;
        private CheckBox chkTitle;
        private Label label3;
        private TextBox txtNr;
        private Label label4;
        private TextBox txtDocType;
        private Panel pnlWithHeader;
        private Panel pnlTitle;
        private Label label6;
        private OpenFileDialog openFileDialog1;
        private TextBox txtFile;
        private Button button1;
        private Label label7;
        private Button btnCancel;
        private Button btnOK;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initial colours follow the required-field rule: the file path and document type boxes
        /// start in the Info colour because both start empty while the heading box is checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbParents = new ComboBox();
            this.label1 = new Label();
            this.chkAttachmentBreak = new CheckBox();
            this.txtTitle = new TextBox();
            this.label5 = new Label();
            this.chkHeader = new CheckBox();
            this.label2 = new Label();
            this.chkTitle = new CheckBox();
            this.label3 = new Label();
            this.txtNr = new TextBox();
            this.label4 = new Label();
            this.txtDocType = new TextBox();
            this.pnlWithHeader = new Panel();
            this.pnlTitle = new Panel();
            this.label6 = new Label();
            this.openFileDialog1 = new OpenFileDialog();
            this.txtFile = new TextBox();
            this.button1 = new Button();
            this.attCtrl = new AttachmentControl();
            this.label7 = new Label();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.pnlWithHeader.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbParents
            // 
            this.cbParents.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbParents.FormattingEnabled = true;
            this.cbParents.Location = new Point(119, 11);
            this.cbParents.Name = "cbParents";
            this.cbParents.Size = new Size(369, 21);
            this.cbParents.TabIndex = 3;
            this.cbParents.SelectedIndexChanged += new EventHandler(this.cbParents_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(100, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Element nadrzędny:";
            // 
            // chkAttachmentBreak
            // 
            this.chkAttachmentBreak.AutoSize = true;
            this.chkAttachmentBreak.Location = new Point(16, 50);
            this.chkAttachmentBreak.Name = "chkAttachmentBreak";
            this.chkAttachmentBreak.Size = new Size(301, 17);
            this.chkAttachmentBreak.TabIndex = 14;
            this.chkAttachmentBreak.Text = "wstaw znak podziału sekcji przed nagłówkiem załącznika";
            this.chkAttachmentBreak.UseVisualStyleBackColor = true;
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new Point(97, 3);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new Size(358, 20);
            this.txtTitle.TabIndex = 16;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(3, 5);
            this.label5.Name = "label5";
            this.label5.Size = new Size(90, 13);
            this.label5.TabIndex = 15;
            this.label5.Text = "Tytuł załącznika:";
            // 
            // chkHeader
            // 
            this.chkHeader.AutoSize = true;
            this.chkHeader.Checked = true;
            this.chkHeader.CheckState = CheckState.Checked;
            this.chkHeader.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.chkHeader.Location = new Point(16, 113);
            this.chkHeader.Name = "chkHeader";
            this.chkHeader.Size = new Size(258, 17);
            this.chkHeader.TabIndex = 17;
            this.chkHeader.Text = "treść pliku zawiera nagłówek załącznika";
            this.chkHeader.UseVisualStyleBackColor = true;
            this.chkHeader.CheckedChanged += new EventHandler(this.chkHeader_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(445, 13);
            this.label2.TabIndex = 18;
            this.label2.Text = "W celu prawidłowego rozpoznania załącznika na drzewie struktury określ następujące dane:";
            // 
            // chkTitle
            // 
            this.chkTitle.AutoSize = true;
            this.chkTitle.Checked = true;
            this.chkTitle.CheckState = CheckState.Checked;
            this.chkTitle.Enabled = false;
            this.chkTitle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.chkTitle.Location = new Point(18, 294);
            this.chkTitle.Name = "chkTitle";
            this.chkTitle.Size = new Size(228, 17);
            this.chkTitle.TabIndex = 19;
            this.chkTitle.Text = "treść pliku zawiera tytuł załącznika";
            this.chkTitle.UseVisualStyleBackColor = true;
            this.chkTitle.CheckedChanged += new EventHandler(this.chkTitle_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(36, 27);
            this.label3.Name = "label3";
            this.label3.Size = new Size(67, 13);
            this.label3.TabIndex = 20;
            this.label3.Text = "Załącznik nr";
            // 
            // txtNr
            // 
            this.txtNr.BackColor = SystemColors.Window;
            this.txtNr.Location = new Point(109, 25);
            this.txtNr.Name = "txtNr";
            this.txtNr.Size = new Size(29, 20);
            this.txtNr.TabIndex = 21;
            this.txtNr.TextChanged += new EventHandler(this.txtNr_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(146, 27);
            this.label4.Name = "label4";
            this.label4.Size = new Size(19, 13);
            this.label4.TabIndex = 22;
            this.label4.Text = "do";
            // 
            // txtDocType
            // 
            this.txtDocType.BackColor = SystemColors.Info;
            this.txtDocType.ForeColor = SystemColors.InfoText;
            this.txtDocType.Location = new Point(171, 25);
            this.txtDocType.Name = "txtDocType";
            this.txtDocType.Size = new Size(160, 20);
            this.txtDocType.TabIndex = 23;
            this.txtDocType.TextChanged += new EventHandler(this.txtDocType_TextChanged);
            // 
            // pnlWithHeader
            // 
            this.pnlWithHeader.Controls.Add(this.label2);
            this.pnlWithHeader.Controls.Add(this.label3);
            this.pnlWithHeader.Controls.Add(this.txtDocType);
            this.pnlWithHeader.Controls.Add(this.txtNr);
            this.pnlWithHeader.Controls.Add(this.label4);
            this.pnlWithHeader.Location = new Point(33, 136);
            this.pnlWithHeader.Name = "pnlWithHeader";
            this.pnlWithHeader.Size = new Size(467, 48);
            this.pnlWithHeader.TabIndex = 24;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.txtTitle);
            this.pnlTitle.Controls.Add(this.label5);
            this.pnlTitle.Enabled = false;
            this.pnlTitle.Location = new Point(33, 317);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new Size(464, 25);
            this.pnlTitle.TabIndex = 25;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(16, 81);
            this.label6.Name = "label6";
            this.label6.Size = new Size(73, 13);
            this.label6.TabIndex = 26;
            this.label6.Text = "Ścieżka pliku:";
            this.label6.Click += new EventHandler(this.label6_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // txtFile
            // 
            this.txtFile.BackColor = SystemColors.Info;
            this.txtFile.ForeColor = SystemColors.InfoText;
            this.txtFile.Location = new Point(119, 81);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new Size(296, 20);
            this.txtFile.TabIndex = 27;
            this.txtFile.TextChanged += new EventHandler(this.txtFile_TextChanged);
            // 
            // button1
            // 
            this.button1.Location = new Point(421, 80);
            this.button1.Name = "button1";
            this.button1.Size = new Size(67, 23);
            this.button1.TabIndex = 28;
            this.button1.Text = "Wybierz";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // attCtrl
            // 
            this.attCtrl.Date = "z dnia z dnia z dnia z dnia ";
            this.attCtrl.DocType = "";
            this.attCtrl.Enabled = false;
            this.attCtrl.Location = new Point(71, 188);
            this.attCtrl.Name = "attCtrl";
            this.attCtrl.Nr = "";
            this.attCtrl.OrganWyd = "";
            this.attCtrl.Size = new Size(426, 91);
            this.attCtrl.TabIndex = 0;
            // 
            // label7
            // 
            this.label7.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.label7.BorderStyle = BorderStyle.Fixed3D;
            this.label7.Location = new Point(0, 374);
            this.label7.Name = "label7";
            this.label7.Size = new Size(512, 2);
            this.label7.TabIndex = 36;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.Location = new Point(425, 383);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 35;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Location = new Point(345, 383);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 34;
            this.btnOK.Text = "Wstaw";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // frmNewBinaryAttachment
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(512, 418);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.pnlTitle);
            this.Controls.Add(this.pnlWithHeader);
            this.Controls.Add(this.chkTitle);
            this.Controls.Add(this.chkHeader);
            this.Controls.Add(this.chkAttachmentBreak);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbParents);
            this.Controls.Add(this.attCtrl);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNewBinaryAttachment";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Dodawanie załącznika binarnego";
            this.pnlWithHeader.ResumeLayout(false);
            this.pnlWithHeader.PerformLayout();
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
