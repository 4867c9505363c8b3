/*
 * Shows a modal checkbox copy of a caller's tree and returns the nodes the user ticked.
 * SelectNodes builds the form, whose constructor copies the caller's nodes through AddNodes. The
 * confirm button gathers ticked nodes from every root with GetCheckedNodes and closes. Cancel
 * empties the shared selectedNodes list, which SelectNodes then returns.
 */
using LegislatorWord.Document.UserControlsAndForms.Views;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LegislatorWord.Document.Forms
{
    public class frmRenumbering : Form, IRenumberingForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// Lista zaznaczonych elementów 
        /// </summary>
        private List<TreeNode> selectedNodes = new List<TreeNode>();

        public frmRenumbering()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The flag only swaps the window title and confirm button text; the label set in
        /// InitializeComponent reads the same in both modes.
        /// </summary>
        public frmRenumbering(TreeNodeCollection nodes, bool formating)
            : this()
        {
            AddNodes(null, nodes);
            treeView1.ExpandAll();
            if (formating)
            {
                this.Text = "Przeformatowywanie jednostek";
                button1.Text = "Przeformatuj zaznaczone elementy";
            }

        }
        /// <summary>
        /// Zwraca zaznaczone elementy
        /// </summary>
        public List<TreeNode> SelectedNodes
        {
            get
            {
                return selectedNodes;
            }
        }

        /// <summary>
        /// Clears the result so a cancelled dialog returns an empty list. The Escape key also lands
        /// here because btnCancel is the form's CancelButton, and its DialogResult closes the form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            selectedNodes = new List<TreeNode>();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Roots are walked in order and each root's checked nodes are appended, so the result
            // keeps the tree's top-to-bottom order.
            foreach (TreeNode node in treeView1.Nodes)
            {
                selectedNodes = selectedNodes.Concat(GetCheckedNodes(node)).ToList();
            }
            Close();
        }
        /// <summary>
        /// Rekurencyjnie dodaje elementy do treeview
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="nodes"></param>
        private void AddNodes(TreeNode parent, TreeNodeCollection nodes)
        {
            // Each node's text, Tag and checked state go into a fresh TreeNode, because a node
            // cannot sit in two trees at once. These copies are what the dialog returns, so
            // callers match them to their own items through Tag.
            foreach (TreeNode node in nodes)
            {
                TreeNode newNode = new TreeNode(node.Text);
                newNode.Tag = node.Tag;
                newNode.Checked = node.Checked;
                if (parent == null)
                {
                    treeView1.Nodes.Add(newNode);
                }
                else
                {
                    parent.Nodes.Add(newNode);
                }
                AddNodes(newNode, node.Nodes);
            }
        }

        /// <summary>
        /// Pobiera zaznaczone elementy
        /// </summary>
        private List<TreeNode> GetCheckedNodes(TreeNode parent)
        {
            // Walks the tree parent first, and an unchecked parent does not hide checked children.
            // For example, root checked, child unchecked and grandchild checked gives [root,
            // grandchild].
            List<TreeNode> checkedNodes = new List<TreeNode>();
            if (parent.Checked)
            {
                checkedNodes.Add(parent);
            }

            foreach (TreeNode child in parent.Nodes)
            {
                checkedNodes = checkedNodes.Concat(GetCheckedNodes(child)).ToList();
            }
            return checkedNodes;
        }

        /// <summary>
        /// Pokazuje okno do zaznaczania elementów do przenumerowania
        /// </summary>
        ///<returns>zwraca zaznaczone w oknie elementy</returns>
        public static List<TreeNode> SelectNodes(TreeNodeCollection allNodes, bool formating)
        {
            using (frmRenumbering form = new frmRenumbering(allNodes, formating))
            {
                // The dialog result is not read; only the list is returned. Confirming with
                // nothing ticked therefore looks the same as cancelling.
                form.ShowDialog();
                return form.SelectedNodes;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.button1 = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(308, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Zaznacz elementy, w których chcesz przenumerować jednostki:";
            // 
            // treeView1
            // 
            this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView1.CheckBoxes = true;
            this.treeView1.Location = new System.Drawing.Point(16, 42);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(353, 259);
            this.treeView1.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(95, 318);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(193, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Przenumeruj zaznaczone elementy";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(294, 318);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmRenumbering
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(381, 353);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.label1);
            this.Name = "frmRenumbering";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Przenumerowywanie jednostek";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
