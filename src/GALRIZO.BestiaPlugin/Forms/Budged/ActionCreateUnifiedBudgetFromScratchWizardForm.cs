/*
 * Collects a base budget resolution and the documents that amend it, and hands them back as one
 * result. Files arrive through the Add button's open dialog or by dropping them on the tree or its
 * placeholder label. Every path ends in AddDocument(PlanningDocument), which builds a tree: each
 * resolution is a root node, and amendments are children of the first root, kept in effective-date
 * order. Tree count and selection events call ValidateFormControls, which enables the options and
 * the OK button. After the dialog closes, the caller reads GetResult.
 */
using GALRIZO.BestiaPlugin.Controls;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Model.UnifiedBudged;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GALRIZO.BestiaPlugin.Forms.Budged
{
    internal class ActionCreateUnifiedBudgetFromScratchWizardForm : Form
    {
        private IContainer components;
        private Label label7;
        private PictureBox pictureBox1;
        private Button btnOk;
        private Button btnCancel;
        private Button btnAddDocument;
        private Button btnDeleteDocument;
        private TreeViewEx treeView;
        private Label label;
        private GroupBox groupBox;
        private RadioButton rbUnify;
        private RadioButton rbAllChanges;
        private Label label1;
        private RadioButton rbLastChange;
        private TableLayoutPanel table;

        public ActionCreateUnifiedBudgetFromScratchWizardForm()
        {
            InitializeComponent();
            this.Text = Plugin.ThisPlugin.PluginName + " :: Utwórz uchwałę zmieniającą budżet";
            // The hint label is laid over the table so its text fills the tree area.
            // ValidateFormControls shows it only while the tree has no nodes.
            label.Location = table.Location;
            label.Size = table.Size;
        }

        /// <summary>
        /// Returns null unless there is a first root with at least one child. Source comes from the
        /// first root's Tag and Amendings from its children in tree order, which is date order. The
        /// three radio buttons share one group box, so only the checked one sets Type.
        /// </summary>
        public ActionCreateUnifiedBudgetFromScratchWizardFormResult GetResult()
        {
            if (treeView.Nodes.Count == 0)
                return null;
            if (treeView.Nodes[0].Nodes.Count == 0)
                return null;
            ActionCreateUnifiedBudgetFromScratchWizardFormResult result = new ActionCreateUnifiedBudgetFromScratchWizardFormResult()
            {
                Source = treeView.Nodes[0].Tag as PlanningDocument
            };
            List<PlanningDocument> list = new List<PlanningDocument>();
            foreach (TreeNode node in treeView.Nodes[0].Nodes)
            {
                list.Add(node.Tag as PlanningDocument);
            }
            result.Amendings = list.ToArray();
            if (rbLastChange.Checked)
                result.Type = ActionCreateUnifiedBudgetFromScratchWizardFormResultType.Last;
            if (rbAllChanges.Checked)
                result.Type = ActionCreateUnifiedBudgetFromScratchWizardFormResultType.All;
            if (rbUnify.Checked)
                result.Type = ActionCreateUnifiedBudgetFromScratchWizardFormResultType.Unify;
            return result;
        }

        private void btnAddDocument_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog()
            {
                Filter = "Plik programu Besti@ (*.xml)|*.xml",
                Multiselect = true
            })
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    List<string> list = openFileDialog.FileNames.ToList();
                    // When several files are picked, all are loaded first. The first resolution
                    // among them is added ahead of the amendments so they have a root to attach
                    // to. Further resolutions in the same selection are dropped by both filters.
                    // With no resolution picked and an empty tree, the method throws.
                    if (list.Count > 1)
                    {
                        List<PlanningDocument> docs = new List<PlanningDocument>();
                        foreach (string fileName in list)
                        {
                            docs.Add(PlanningDocument.LoadFile(fileName));
                        }
                        List<PlanningDocument> processed = new List<PlanningDocument>();
                        PlanningDocument src = docs.Where(x => x.Document.Header.Category.Category == BudgedHeaderCategory.UchwalaBudzetowa).FirstOrDefault();
                        if (src.IsNotNull())
                        {
                            processed.Add(src);
                        }
                        else
                        {
                            if (treeView.Nodes.Count == 0)
                            {
                                throw new Exception("Nie wskazano pliku źródłowej uchwały budżetowej!");
                            }
                        }
                        // Descending order only affects the order of AddDocument calls. Each
                        // amendment is then placed by date anyway.
                        var other = docs.Where(x => x.Document.Header.Category.Category != BudgedHeaderCategory.UchwalaBudzetowa).OrderByDescending(x => x.Document.Header.EffectiveDate).ToArray();
                        processed.AddRange(other);
                        processed.ForEach(x => AddDocument(x));
                    }
                    else
                    {
                        // A single file goes straight in. An amendment picked while the tree is
                        // empty throws inside AddDocument.
                        AddDocument(openFileDialog.FileName);
                    }
                }
            }
        }

        private void AddDocument(string fileName)
        {
            PlanningDocument document = PlanningDocument.LoadFile(fileName);
            AddDocument(document);
        }

        private void AddDocument(PlanningDocument document)
        {
            // A resolution always becomes a new root node. GetResult and later amendments use only
            // Nodes[0].
            if (document.Document.Header.Category.Category == BudgedHeaderCategory.UchwalaBudzetowa)
            {
                treeView.Add(document.Document.Header.ToString(), document, null);
            }
            else
            {
                if (treeView.Nodes.Count == 0)
                {
                    throw new Exception("Najpierw dodaj uchwałę budżetową!");
                }
                // The new amendment goes before the first child with a strictly later DateValue,
                // or at the end if there is none. For example, with children at days 10 and 30, a
                // day-20 amendment is inserted at index 1. A day-30 amendment passes both children
                // and is appended after the existing day-30 one, so equal dates keep the order
                // they were added in.
                bool added = false;
                if (treeView.Nodes[0].Nodes.Count > 0)
                {
                    foreach (TreeNode node in treeView.Nodes[0].Nodes)
                    {
                        if ((node.Tag as PlanningDocument).Document.Header.EffectiveDate.DateValue > document.Document.Header.EffectiveDate.DateValue)
                        {
                            treeView.Insert(document.Document.Header.ToString(), document, treeView.Nodes[0], node.Index);
                            added = true;
                            break;
                        }
                    }
                }
                if (!added)
                {
                    treeView.Add(document.Document.Header.ToString(), document, treeView.Nodes[0]);
                }
            }
            treeView.ExpandAll();
        }

        private void btnDeleteDocument_Click(object sender, EventArgs e)
        {
            treeView.Remove(treeView.SelectedNode);
        }

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            ValidateFormControls();
        }

        private void treeView_NodesCountChanged(object sender, EventArgs e)
        {
            ValidateFormControls();
        }

        private void ValidateFormControls()
        {
            // Delete needs a selection. "All changes" needs at least two amendments under the
            // first root; the other options and OK need at least one. Radio buttons are only
            // enabled or disabled here, never unchecked, so the designer default rbLastChange
            // stays checked.
            btnDeleteDocument.Enabled = treeView.Nodes.Count > 0 && treeView.SelectedNode != null;
            label.Visible = treeView.Nodes.Count == 0;
            rbAllChanges.Enabled = treeView.Nodes.Count > 0 && treeView.Nodes[0].Nodes.Count > 1;
            rbLastChange.Enabled = rbUnify.Enabled = btnOk.Enabled = treeView.Nodes.Count > 0 && treeView.Nodes[0].Nodes.Count > 0;
        }

        private void treeView_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void treeView_DragDrop(object sender, DragEventArgs e)
        {
            // BeginInvoke queues the loading, so it runs after the drop event has returned.
            this.BeginInvoke(new Action(() => RaiseDragDrop(e)));
        }

        /// <summary>
        /// Adds the files dropped with specific drag event args
        /// </summary>
        /// <param name="drgevent">A DragEventArgs that contains the event data.</param>
        public void RaiseDragDrop(DragEventArgs drgevent)
        {
            // Dropped files are added one by one in drop order, without the multi-select
            // reordering. Dropping an amendment before any resolution is loaded therefore throws
            // on that file, and files after it in the drop are not added.
            Array aFile = (Array)drgevent.Data.GetData(DataFormats.FileDrop);
            if (aFile != null)
            {
                foreach (object obj in aFile)
                {
                    // get the value of object as String
                    String filepath = obj.ToString();

                    AddDocument(filepath);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The label and the tree share the same drag handlers, so a drop on either one adds files.
        /// OK, Delete and the radio buttons start disabled until ValidateFormControls runs. OK and
        /// Cancel close the dialog through their DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            this.label7 = new Label();
            this.pictureBox1 = new PictureBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.btnAddDocument = new Button();
            this.btnDeleteDocument = new Button();
            this.label = new Label();
            this.groupBox = new GroupBox();
            this.rbUnify = new RadioButton();
            this.rbAllChanges = new RadioButton();
            this.label1 = new Label();
            this.rbLastChange = new RadioButton();
            this.treeView = new TreeViewEx();
            this.table = new TableLayoutPanel();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox.SuspendLayout();
            this.table.SuspendLayout();
            this.SuspendLayout();
            // 
            // label7
            // 
            this.label7.BackColor = Color.FromArgb(104, 114, 24);
            this.label7.Dock = DockStyle.Top;
            this.label7.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.label7.ForeColor = Color.White;
            this.label7.Location = new Point(0, 0);
            this.label7.Name = "label7";
            this.label7.Padding = new Padding(5);
            this.label7.Size = new Size(634, 35);
            this.label7.TabIndex = 20;
            this.label7.Text = "Utwórz uchwałę zmieniającą budżet";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pictureBox1.Image = GALRIZO.BestiaPlugin.Properties.Resources.GALRIZO_100_2;
            this.pictureBox1.Location = new Point(547, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(87, 35);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 23;
            this.pictureBox1.TabStop = false;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Enabled = false;
            this.btnOk.Location = new Point(547, 426);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 21;
            this.btnOk.Text = "&Dalej";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(466, 426);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 22;
            this.btnCancel.Text = "&Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnAddDocument
            // 
            this.btnAddDocument.Location = new Point(12, 45);
            this.btnAddDocument.Name = "btnAddDocument";
            this.btnAddDocument.Size = new Size(75, 23);
            this.btnAddDocument.TabIndex = 24;
            this.btnAddDocument.Text = "Dodaj";
            this.btnAddDocument.UseVisualStyleBackColor = true;
            this.btnAddDocument.Click += new EventHandler(this.btnAddDocument_Click);
            // 
            // btnDeleteDocument
            // 
            this.btnDeleteDocument.Enabled = false;
            this.btnDeleteDocument.Location = new Point(93, 45);
            this.btnDeleteDocument.Name = "btnDeleteDocument";
            this.btnDeleteDocument.Size = new Size(75, 23);
            this.btnDeleteDocument.TabIndex = 25;
            this.btnDeleteDocument.Text = "Usuń";
            this.btnDeleteDocument.UseVisualStyleBackColor = true;
            this.btnDeleteDocument.Click += new EventHandler(this.btnDeleteDocument_Click);
            // 
            // label
            // 
            this.label.AllowDrop = true;
            this.label.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.label.BackColor = Color.Transparent;
            this.label.Enabled = false;
            this.label.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.label.Location = new Point(220, 45);
            this.label.Name = "label";
            this.label.Size = new Size(276, 66);
            this.label.TabIndex = 27;
            this.label.Text = "Dodaj (za pomocą przycisku lub przeciągając pliki w to miejsce) uchwałę budżetową i dokumenty zmieniające w formacie XML z programu Besti@";
            this.label.TextAlign = ContentAlignment.MiddleCenter;
            this.label.DragDrop += new DragEventHandler(this.treeView_DragDrop);
            this.label.DragEnter += new DragEventHandler(this.treeView_DragEnter);
            // 
            // groupBox
            // 
            this.groupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.groupBox.Controls.Add(this.rbUnify);
            this.groupBox.Controls.Add(this.rbAllChanges);
            this.groupBox.Controls.Add(this.label1);
            this.groupBox.Controls.Add(this.rbLastChange);
            this.groupBox.Location = new Point(386, 3);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new Size(221, 340);
            this.groupBox.TabIndex = 28;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "Opcje";
            // 
            // rbUnify
            // 
            this.rbUnify.AutoSize = true;
            this.rbUnify.Enabled = false;
            this.rbUnify.Location = new Point(17, 90);
            this.rbUnify.Name = "rbUnify";
            this.rbUnify.Size = new Size(197, 17);
            this.rbUnify.TabIndex = 3;
            this.rbUnify.Text = "wyświetl ujednoliconą treść uchwały";
            this.rbUnify.UseVisualStyleBackColor = true;
            // 
            // rbAllChanges
            // 
            this.rbAllChanges.AutoSize = true;
            this.rbAllChanges.Enabled = false;
            this.rbAllChanges.Location = new Point(17, 67);
            this.rbAllChanges.Name = "rbAllChanges";
            this.rbAllChanges.Size = new Size(175, 17);
            this.rbAllChanges.TabIndex = 2;
            this.rbAllChanges.Text = "wyświetl dane wszystkich zmian";
            this.rbAllChanges.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(7, 21);
            this.label1.Name = "label1";
            this.label1.Size = new Size(181, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "W części opisowej i w załacznikach:";
            // 
            // rbLastChange
            // 
            this.rbLastChange.AutoSize = true;
            this.rbLastChange.Checked = true;
            this.rbLastChange.Enabled = false;
            this.rbLastChange.Location = new Point(17, 44);
            this.rbLastChange.Name = "rbLastChange";
            this.rbLastChange.Size = new Size(201, 17);
            this.rbLastChange.TabIndex = 0;
            this.rbLastChange.TabStop = true;
            this.rbLastChange.Text = "wyświetl dane tylko z ostatniej zmiany";
            this.rbLastChange.UseVisualStyleBackColor = true;
            // 
            // treeView
            // 
            this.treeView.AllowDrop = true;
            this.treeView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.treeView.BackColor = SystemColors.ControlLight;
            this.treeView.Location = new Point(3, 3);
            this.treeView.Name = "treeView";
            this.treeView.Scrollable = false;
            this.treeView.Size = new Size(377, 340);
            this.treeView.TabIndex = 26;
            this.treeView.NodesCountChanged += new EventHandler(this.treeView_NodesCountChanged);
            this.treeView.AfterSelect += new TreeViewEventHandler(this.treeView_AfterSelect);
            this.treeView.DragDrop += new DragEventHandler(this.treeView_DragDrop);
            this.treeView.DragEnter += new DragEventHandler(this.treeView_DragEnter);
            // 
            // table
            // 
            this.table.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.table.ColumnCount = 2;
            this.table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.table.ColumnStyles.Add(new ColumnStyle());
            this.table.Controls.Add(this.treeView, 0, 0);
            this.table.Controls.Add(this.groupBox, 1, 0);
            this.table.Location = new Point(12, 74);
            this.table.Name = "table";
            this.table.RowCount = 1;
            this.table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.table.Size = new Size(610, 346);
            this.table.TabIndex = 29;
            // 
            // ActionCreateUnifiedBudgetFromScratchWizardForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(634, 461);
            this.Controls.Add(this.label);
            this.Controls.Add(this.table);
            this.Controls.Add(this.btnDeleteDocument);
            this.Controls.Add(this.btnAddDocument);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label7);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(650, 500);
            this.Name = "ActionCreateUnifiedBudgetFromScratchWizardForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Utwórz uchwałę zmieniającą budżet";
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            this.table.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// GetResult fills Source, Amendings and Type. Options is not set by the form.
    /// </summary>
    public class ActionCreateUnifiedBudgetFromScratchWizardFormResult
    {
        public PlanningDocument Source { get; set; }
        public PlanningDocument[] Amendings { get; set; }
        public ActionCreateUnifiedBudgetFromScratchWizardFormResultType Type { get; set; }
        public UnifiedBudgetCreatorOptionsWizardFormResult Options { get; set; }
    }
}
