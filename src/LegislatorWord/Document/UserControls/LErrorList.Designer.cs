using System;
using System.Drawing;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Collections.Generic;
using Solmeren.WindowsForms.Splash;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Errors;
using LegislatorWord.Document.Properties;
using LegislatorWord.DocTree.Utils;

namespace LegislatorWord.Document.UserControls
{
    public partial class LErrorList
    {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /*======================*/
        private Panel pnlList;
        private Panel panel1;
        private Button btnRefresh;
        private DataGridView gvErrors;
        private ImageList imageList1;
        private Button btnFixAllPunctErrors;
        private DataGridViewImageColumn Image;
        private DataGridViewTextBoxColumn ErrorTypeName;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn LineNr;
        private DataGridViewButtonColumn FixButtonDescription;
        private DataGridViewTextBoxColumn FixButtonVisible;
        private DataGridViewTextBoxColumn TreeElem;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn ErrorObject;
        private DataGridViewTextBoxColumn NodeIdText;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LErrorList));
            this.pnlList = new System.Windows.Forms.Panel();
            this.gvErrors = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnFixAllPunctErrors = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.Image = new System.Windows.Forms.DataGridViewImageColumn();
            this.ErrorTypeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LineNr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FixButtonDescription = new System.Windows.Forms.DataGridViewButtonColumn();
            this.FixButtonVisible = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TreeElem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ErrorObject = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NodeIdText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvErrors)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlList
            // 
            this.pnlList.Controls.Add(this.gvErrors);
            this.pnlList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlList.Location = new System.Drawing.Point(0, 0);
            this.pnlList.Margin = new System.Windows.Forms.Padding(0);
            this.pnlList.Name = "pnlList";
            this.pnlList.Size = new System.Drawing.Size(874, 321);
            this.pnlList.TabIndex = 8;
            // 
            // gvErrors
            // 
            this.gvErrors.AllowUserToAddRows = false;
            this.gvErrors.AllowUserToDeleteRows = false;
            this.gvErrors.AllowUserToResizeRows = false;
            this.gvErrors.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.gvErrors.BackgroundColor = System.Drawing.SystemColors.Control;
            this.gvErrors.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gvErrors.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Image,
            this.ErrorTypeName,
            this.Column3,
            this.Column4,
            this.LineNr,
            this.FixButtonDescription,
            this.FixButtonVisible,
            this.TreeElem,
            this.Column8,
            this.ErrorObject,
            this.NodeIdText});
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.gvErrors.DefaultCellStyle = dataGridViewCellStyle1;
            this.gvErrors.Dock = DockStyle.Fill;
            this.gvErrors.GridColor = SystemColors.Control;
            this.gvErrors.Location = new Point(0, 0);
            this.gvErrors.Margin = new Padding(0);
            this.gvErrors.MultiSelect = false;
            this.gvErrors.Name = "gvErrors";
            this.gvErrors.RowHeadersVisible = false;
            this.gvErrors.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gvErrors.Size = new Size(874, 321);
            this.gvErrors.TabIndex = 0;
            this.gvErrors.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvErrors_CellClick);
            this.gvErrors.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvErrors_CellContentClick);
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.Controls.Add(this.btnFixAllPunctErrors);
            this.panel1.Controls.Add(this.btnRefresh);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(874, 37);
            this.panel1.TabIndex = 9;
            this.panel1.Visible = false;
            // 
            // btnFixAllPunctErrors
            // 
            this.btnFixAllPunctErrors.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnFixAllPunctErrors.Location = new System.Drawing.Point(661, 8);
            this.btnFixAllPunctErrors.Name = "btnFixAllPunctErrors";
            this.btnFixAllPunctErrors.Size = new System.Drawing.Size(207, 23);
            this.btnFixAllPunctErrors.TabIndex = 1;
            this.btnFixAllPunctErrors.Text = "Popraw wszystkie błędy interpunkcyjne";
            this.btnFixAllPunctErrors.UseVisualStyleBackColor = true;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(0, 8);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(110, 23);
            this.btnRefresh.TabIndex = 0;
            this.btnRefresh.Text = "Odśwież listę";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream"));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Untitled-2.ico");
            this.imageList1.Images.SetKeyName(1, "Untitled-1.ico");
            // 
            // Image
            // 
            this.Image.DataPropertyName = "Image";
            this.Image.FillWeight = 5F;
            this.Image.HeaderText = "";
            this.Image.Name = "Image";
            this.Image.ReadOnly = true;
            this.Image.Width = 20;
            // 
            // ErrorTypeName
            // 
            this.ErrorTypeName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ErrorTypeName.DataPropertyName = "ErrorTypeName";
            this.ErrorTypeName.FillWeight = 30F;
            this.ErrorTypeName.HeaderText = "Typ błędu";
            this.ErrorTypeName.Name = "ErrorTypeName";
            this.ErrorTypeName.ReadOnly = true;
            this.ErrorTypeName.Width = 161;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column3.DataPropertyName = "Element";
            this.Column3.FillWeight = 65F;
            this.Column3.HeaderText = "Dotyczy";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column4.DataPropertyName = "Description";
            this.Column4.FillWeight = 90F;
            this.Column4.HeaderText = "Opis błędu / proponowane rozwiązanie";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // LineNr
            // 
            this.LineNr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.LineNr.DataPropertyName = "LineNr";
            this.LineNr.FillWeight = 20F;
            this.LineNr.HeaderText = "Nr linii";
            this.LineNr.Name = "LineNr";
            this.LineNr.ReadOnly = true;
            this.LineNr.SortMode = DataGridViewColumnSortMode.Programmatic;
            this.LineNr.Visible = false;
            // 
            // FixButtonDescription
            // 
            this.FixButtonDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.FixButtonDescription.DataPropertyName = "FixButtonDescription";
            this.FixButtonDescription.HeaderText = "";
            this.FixButtonDescription.Name = "FixButtonDescription";
            // 
            // FixButtonVisible
            // 
            this.FixButtonVisible.DataPropertyName = "FixButtonVisible";
            this.FixButtonVisible.HeaderText = "FixButtonVisible";
            this.FixButtonVisible.Name = "FixButtonVisible";
            this.FixButtonVisible.Visible = false;
            // 
            // TreeElem
            // 
            this.TreeElem.DataPropertyName = "TreeElem";
            this.TreeElem.HeaderText = "Column7";
            this.TreeElem.Name = "TreeElem";
            this.TreeElem.Visible = false;
            // 
            // Column8
            // 
            this.Column8.DataPropertyName = "NodeId";
            this.Column8.HeaderText = "Column8";
            this.Column8.Name = "Column8";
            this.Column8.Visible = false;
            // 
            // ErrorObject
            // 
            this.ErrorObject.DataPropertyName = "ErrorObject";
            this.ErrorObject.HeaderText = "Column9";
            this.ErrorObject.Name = "ErrorObject";
            this.ErrorObject.Visible = false;
            // 
            // NodeIdText
            // 
            this.NodeIdText.DataPropertyName = "NodeIdText";
            this.NodeIdText.HeaderText = "Column1";
            this.NodeIdText.Name = "NodeIdText";
            this.NodeIdText.Visible = false;
            // 
            // LErrorList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlList);
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "LErrorList";
            this.Size = new System.Drawing.Size(874, 321);
            this.pnlList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvErrors)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
