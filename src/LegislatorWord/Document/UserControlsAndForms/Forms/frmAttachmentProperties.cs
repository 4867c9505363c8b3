/*
 * Shows an attachment's recognition mode as three radio buttons and its parent as a flattened tree
 * in a combo box, then builds a new properties object when the dialog is confirmed. The
 * constructor fills the controls from the given properties and flattens the Parents tree through
 * AddNode. AddNode changes the display text of the tree elements themselves.
 * GetAttachmentProperties shows the form modally and returns the result only on OK. Dispose must
 * run after that to put the original texts back, and the using block ensures it does.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using LegislatorWord.DocTree;

namespace LegislatorWord.Document.UserControlsAndForms.Forms
{
    /// <summary>
    /// Dialog that sets how an attachment is recognised and which element is its parent.
    /// </summary>
    public class frmAttachmentProperties : Form
    {
        /// <summary>
        /// Stays null until btnOK_Click runs; GetAttachmentProperties reads it only when the dialog
        /// result is OK.
        /// </summary>
        private IAttachmentProperties attProps;
        /// <summary>
        /// Bound to cbParents, so the position of an element in this list is the value saved as
        /// Level.
        /// </summary>
        List<ITreeElem<IDocumentElement>> nodes = new List<ITreeElem<IDocumentElement>>();
        /// <summary>
        /// Each entry holds the text an element had before AddNode indented it; Dispose uses this
        /// list to restore it.
        /// </summary>
        List<KeyValuePair<ITreeElem<IDocumentElement>, string>> originalTexts = new List<KeyValuePair<ITreeElem<IDocumentElement>, string>>();

        private IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private RadioButton rdParagraph;
        private Panel panel1;
        private RadioButton rdNotParagraph;
        private RadioButton rdIsland;
        private Label label1;
        private Label label2;
        private ComboBox cbParents;
        private Label lblName;
 
        public frmAttachmentProperties()
        {
            InitializeComponent();
        }

        public frmAttachmentProperties(IAttachmentProperties props)
            : this()
        {
            // All three radio buttons share one panel. If both ParagraphAttachment and Island are
            // true, Island is set last and ends up as the checked option.
            if (props != null)
            {
                rdNotParagraph.Checked = (props.ParagraphAttachment == false) && (props.Island == false);
                rdParagraph.Checked = props.ParagraphAttachment;
                rdIsland.Checked = props.Island;
                // Top-level nodes start with no indent.
                foreach (TreeNode n in props.Parents.Nodes)
			    {
                    AddNode(n, "");
			    }
                // Combo index equals the pre-order position of a node in the flattened Parents
                // tree, which is what Level stores.
                cbParents.DataSource = nodes;

                // A Level outside the list range throws, and the error is ignored, so the combo
                // keeps its default selection.
                try
                {
                    cbParents.SelectedIndex = props.Level;
                }
                catch
                {
                }

                // The attachment text is only displayed and is not copied into the returned
                // object.
                lblName.Text = props.AttachmentText;
            }
        }

        /// <summary>
        /// Flattens the tree in pre-order and indents each level by seven more spaces. It prefixes
        /// TextOnTreeNode on the tag objects themselves; Dispose gives them their texts back. A
        /// node without an ITreeElem tag becomes a "DOKUMENT GŁÓWNY" entry, and its children are
        /// not visited.
        /// </summary>
        private void AddNode(TreeNode n, string spaces)
        {
            // The as-cast gives null both for a missing Tag and for a Tag of another type, and
            // either case takes the placeholder branch.
            ITreeElem<IDocumentElement> t = n.Tag as ITreeElem<IDocumentElement>;
            if (t != null)
            {
                originalTexts.Add(new KeyValuePair<ITreeElem<IDocumentElement>, string>(t, t.TextOnTreeNode));
                t.TextOnTreeNode = spaces + t.TextOnTreeNode;
                nodes.Add(t);
                foreach (TreeNode n1 in n.Nodes)
                {
                    // Indent grows by seven spaces per depth: a top node gets "", its child 7
                    // spaces, and a grandchild 14.
                    AddNode(n1, "       " + spaces);
                }
            }
            else
            {
                // The placeholder is a new element, so nothing is recorded for it in
                // originalTexts.
                t = new TreeElem<IDocumentElement>();
                t.TextOnTreeNode = "DOKUMENT GŁÓWNY";
                nodes.Add(t);
            }
        }

        /// <summary>
        /// btnOK has DialogResult OK, so the form closes after this handler runs. Level is -1 when
        /// nothing is selected.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (rdParagraph.Checked || rdNotParagraph.Checked || rdIsland.Checked)
            {
                // The new object carries only the two flags and Level.
                attProps = new AttachmentProperties();
                attProps.ParagraphAttachment = rdParagraph.Checked;
                attProps.Island = rdIsland.Checked;
                attProps.Level = cbParents.SelectedIndex;
            }
            else
            {
                // Reached when the user leaves all three buttons unchecked, which is how they
                // start when props is null.
                attProps = null;
            }
        }

        public static IAttachmentProperties GetAttachmentProperties(IAttachmentProperties props)
        {
            using (frmAttachmentProperties frPro = new frmAttachmentProperties(props))
            {
                // The form still exists inside the using block, so attProps can be read after the
                // modal loop ends.
                frPro.ShowDialog();

                if (frPro.DialogResult == DialogResult.OK)
                    return frPro.attProps;
                else
                    return null;
            }            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Walking backwards means an element recorded twice gets its earliest text written
                // last.
                for (int i = originalTexts.Count - 1; i >= 0; i--)
                {
                    originalTexts[i].Key.TextOnTreeNode = originalTexts[i].Value;
                }
                originalTexts.Clear();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three radio buttons sit in panel1, so checking one clears the others. Because btnOK
        /// carries DialogResult.OK, the form closes even when no option is checked.
        /// </summary>
        private void InitializeComponent()
        {
            btnOK = new Button();
            btnCancel = new Button();
            rdParagraph = new RadioButton();
            panel1 = new Panel();
            rdNotParagraph = new RadioButton();
            rdIsland = new RadioButton();
            label1 = new Label();
            label2 = new Label();
            cbParents = new ComboBox();
            lblName = new Label();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // btnOK
            // 
            btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(450, 228);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(530, 228);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Anuluj";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // rdParagraph
            // 
            rdParagraph.AutoSize = true;
            rdParagraph.Location = new System.Drawing.Point(4, 3);
            rdParagraph.Name = "rdParagraph";
            rdParagraph.Size = new System.Drawing.Size(250, 17);
            rdParagraph.TabIndex = 20;
            rdParagraph.TabStop = true;
            rdParagraph.Text = "rozpoznawaj jednostki redakcyjne w załączniku";
            rdParagraph.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            panel1.Controls.Add(rdIsland);
            panel1.Controls.Add(rdNotParagraph);
            panel1.Controls.Add(rdParagraph);
            panel1.Location = new System.Drawing.Point(12, 107);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(588, 77);
            panel1.TabIndex = 21;
            // 
            // rdNotParagraph
            // 
            rdNotParagraph.AutoSize = true;
            rdNotParagraph.Location = new System.Drawing.Point(4, 26);
            rdNotParagraph.Name = "rdNotParagraph";
            rdNotParagraph.Size = new System.Drawing.Size(216, 17);
            rdNotParagraph.TabIndex = 21;
            rdNotParagraph.TabStop = true;
            rdNotParagraph.Text = "nie rozpoznawaj jednostek w załączniku";
            rdNotParagraph.UseVisualStyleBackColor = true;
            // 
            // rdIsland
            // 
            rdIsland.AutoSize = true;
            rdIsland.Location = new System.Drawing.Point(4, 52);
            rdIsland.Name = "rdIsland";
            rdIsland.Size = new System.Drawing.Size(188, 17);
            rdIsland.TabIndex = 22;
            rdIsland.TabStop = true;
            rdIsland.Text = "zapisz załącznik jako wyspę w xml";
            rdIsland.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(61, 40);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(48, 13);
            label1.TabIndex = 22;
            label1.Text = "Metryka:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(9, 10);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(100, 13);
            label2.TabIndex = 24;
            label2.Text = "Element nadrzędny:";
            // 
            // cbParents
            // 
            cbParents.DropDownStyle = ComboBoxStyle.DropDownList;
            cbParents.FormattingEnabled = true;
            cbParents.Location = new System.Drawing.Point(115, 7);
            cbParents.Name = "cbParents";
            cbParents.Size = new System.Drawing.Size(423, 21);
            cbParents.TabIndex = 23;
            // 
            // lblName
            // 
            lblName.Location = new System.Drawing.Point(115, 40);
            lblName.Name = "lblName";
            lblName.Size = new System.Drawing.Size(423, 61);
            lblName.TabIndex = 25;
            lblName.Text = "label3";
            // 
            // frmAttachmentProperties
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(612, 260);
            Controls.Add(lblName);
            Controls.Add(label2);
            Controls.Add(cbParents);
            Controls.Add(label1);
            Controls.Add(panel1);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmAttachmentProperties";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Właściwości załącznika";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
