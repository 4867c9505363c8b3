namespace LegislatorWord.Document.UserControls {
	partial class LTree {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LTree));
			this.btnRemoveEmptyLines = new System.Windows.Forms.Button();
			this.pnlTree = new System.Windows.Forms.Panel();
			this.tabs = new System.Windows.Forms.TabControl();
			this.tabTree = new System.Windows.Forms.TabPage();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.treeViewPanel = new LegislatorWord.Document.UserControlsAndForms.Controls.CustomPanel();
			this.treeView = new System.Windows.Forms.TreeView();
			this.panelTop = new System.Windows.Forms.Panel();
			this.toolStripBig = new System.Windows.Forms.ToolStrip();
			this.btnSwitchGenerateTree = new System.Windows.Forms.ToolStripButton();
			this.btnRemEmptyLines = new System.Windows.Forms.ToolStripButton();
			this.btnRemoveErrors = new System.Windows.Forms.ToolStripButton();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.btnRefreshAllTree = new System.Windows.Forms.ToolStripButton();
			this.btnExpand = new System.Windows.Forms.ToolStripButton();
			this.btnCollapse = new System.Windows.Forms.ToolStripButton();
			this.tabLegalBasis = new System.Windows.Forms.TabPage();
			this.meltazaProductListPane = new LegislatorWord.MeltazaIntegration.Controls.MeltazaProductListPane();
			this.btnXML = new System.Windows.Forms.Button();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuAddAttachment = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAddBinAttachment = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuShowErrorDetailsForm = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAttProps = new System.Windows.Forms.ToolStripMenuItem();
			this.pnlTree.SuspendLayout();
			this.tabs.SuspendLayout();
			this.tabTree.SuspendLayout();
			this.treeViewPanel.SuspendLayout();
			this.panelTop.SuspendLayout();
			this.toolStripBig.SuspendLayout();
			this.toolStrip.SuspendLayout();
			this.tabLegalBasis.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnRemoveEmptyLines
			// 
			this.btnRemoveEmptyLines.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRemoveEmptyLines.Location = new System.Drawing.Point(-559, -8214);
			this.btnRemoveEmptyLines.Name = "btnRemoveEmptyLines";
			this.btnRemoveEmptyLines.Size = new System.Drawing.Size(91, 27);
			this.btnRemoveEmptyLines.TabIndex = 6;
			this.btnRemoveEmptyLines.Text = "serialize";
			this.btnRemoveEmptyLines.UseVisualStyleBackColor = true;
			this.btnRemoveEmptyLines.Visible = false;
			this.btnRemoveEmptyLines.Click += new System.EventHandler(this.btnRemoveEmptyLines_Click);
			// 
			// pnlTree
			// 
			this.pnlTree.BackColor = System.Drawing.Color.Transparent;
			this.pnlTree.Controls.Add(this.tabs);
			this.pnlTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTree.Location = new System.Drawing.Point(0, 0);
			this.pnlTree.Name = "pnlTree";
			this.pnlTree.Size = new System.Drawing.Size(250, 584);
			this.pnlTree.TabIndex = 8;
			// 
			// tabs
			// 
			this.tabs.Controls.Add(this.tabTree);
			this.tabs.Controls.Add(this.tabLegalBasis);
			this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabs.ImageList = this.imageList;
			this.tabs.ItemSize = new System.Drawing.Size(22, 19);
			this.tabs.Location = new System.Drawing.Point(0, 0);
			this.tabs.Name = "tabs";
			this.tabs.Padding = new System.Drawing.Point(0, 0);
			this.tabs.SelectedIndex = 0;
			this.tabs.Size = new System.Drawing.Size(250, 584);
			this.tabs.TabIndex = 9;
			// 
			// tabTree
			// 
			this.tabTree.Controls.Add(this.btnRefresh);
			this.tabTree.Controls.Add(this.treeViewPanel);
			this.tabTree.Controls.Add(this.panelTop);
			this.tabTree.ImageIndex = 0;
			this.tabTree.Location = new System.Drawing.Point(4, 23);
			this.tabTree.Name = "tabTree";
			this.tabTree.Padding = new System.Windows.Forms.Padding(3);
			this.tabTree.Size = new System.Drawing.Size(242, 557);
			this.tabTree.TabIndex = 0;
			this.tabTree.Text = "Struktura";
			this.tabTree.UseVisualStyleBackColor = true;
			// 
			// btnRefresh
			// 
			this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnRefresh.Location = new System.Drawing.Point(66, 246);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(111, 63);
			this.btnRefresh.TabIndex = 6;
			this.btnRefresh.Text = "szablon test";
			this.btnRefresh.UseVisualStyleBackColor = true;
			this.btnRefresh.Visible = false;
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// treeViewPanel
			// 
			this.treeViewPanel.BorderColor = System.Drawing.Color.FromArgb(171, 171, 171);
			this.treeViewPanel.Controls.Add(this.treeView);
			this.treeViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewPanel.Location = new System.Drawing.Point(3, 126);
			this.treeViewPanel.Name = "treeViewPanel";
			this.treeViewPanel.Padding = new System.Windows.Forms.Padding(1);
			this.treeViewPanel.Size = new System.Drawing.Size(236, 428);
			this.treeViewPanel.TabIndex = 10;
			// 
			// treeView
			// 
			this.treeView.BackColor = System.Drawing.Color.LightGray;
			this.treeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView.HideSelection = false;
			this.treeView.Location = new System.Drawing.Point(1, 1);
			this.treeView.Name = "treeView";
			this.treeView.Size = new System.Drawing.Size(234, 426);
			this.treeView.TabIndex = 0;
			this.treeView.TabStop = false;
			this.treeView.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCollapse);
			this.treeView.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterExpand);
			this.treeView.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeView1_DrawNode);
			this.treeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
			this.treeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseDoubleClick);
			this.treeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseDown);
			// 
			// panelTop
			// 
			this.panelTop.AutoSize = true;
			this.panelTop.Controls.Add(this.toolStripBig);
			this.panelTop.Controls.Add(this.toolStrip);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(3, 3);
			this.panelTop.Name = "panelTop";
			this.panelTop.Padding = new System.Windows.Forms.Padding(5);
			this.panelTop.Size = new System.Drawing.Size(236, 123);
			this.panelTop.TabIndex = 9;
			// 
			// toolStripBig
			// 
			this.toolStripBig.AutoSize = false;
			this.toolStripBig.BackColor = System.Drawing.Color.White;
			this.toolStripBig.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripBig.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnSwitchGenerateTree,
			this.btnRemEmptyLines,
			this.btnRemoveErrors});
			this.toolStripBig.Location = new System.Drawing.Point(5, 30);
			this.toolStripBig.Name = "toolStripBig";
			this.toolStripBig.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.toolStripBig.Size = new System.Drawing.Size(226, 88);
			this.toolStripBig.TabIndex = 17;
			this.toolStripBig.Text = "toolStrip1";
			// 
			// btnSwitchGenerateTree
			// 
			this.btnSwitchGenerateTree.CheckOnClick = true;
			this.btnSwitchGenerateTree.Image = ((System.Drawing.Image)(resources.GetObject("btnSwitchGenerateTree.Image")));
			this.btnSwitchGenerateTree.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnSwitchGenerateTree.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnSwitchGenerateTree.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSwitchGenerateTree.Name = "btnSwitchGenerateTree";
			this.btnSwitchGenerateTree.Size = new System.Drawing.Size(88, 85);
			this.btnSwitchGenerateTree.Text = "Automatyczne";
			this.btnSwitchGenerateTree.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnSwitchGenerateTree.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.btnSwitchGenerateTree.CheckedChanged += new System.EventHandler(this.btnSwitchGenerateTree_CheckedChanged);
			this.btnSwitchGenerateTree.Click += new System.EventHandler(this.btnSwitchGenerateTree_Click);
			// 
			// btnRemEmptyLines
			// 
			this.btnRemEmptyLines.Image = ((System.Drawing.Image)(resources.GetObject("btnRemEmptyLines.Image")));
			this.btnRemEmptyLines.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnRemEmptyLines.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnRemEmptyLines.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnRemEmptyLines.Name = "btnRemEmptyLines";
			this.btnRemEmptyLines.Size = new System.Drawing.Size(38, 85);
			this.btnRemEmptyLines.Text = "Usuń";
			this.btnRemEmptyLines.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnRemEmptyLines.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.btnRemEmptyLines.Visible = false;
			this.btnRemEmptyLines.Click += new System.EventHandler(this.btnRemEmptyLines_Click);
			// 
			// btnRemoveErrors
			// 
			this.btnRemoveErrors.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveErrors.Image")));
			this.btnRemoveErrors.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnRemoveErrors.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnRemoveErrors.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnRemoveErrors.Name = "btnRemoveErrors";
			this.btnRemoveErrors.Size = new System.Drawing.Size(36, 85);
			this.btnRemoveErrors.Text = "ZTP";
			this.btnRemoveErrors.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnRemoveErrors.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.btnRemoveErrors.Click += new System.EventHandler(this.btnRemoveErrors_Click);
			// 
			// toolStrip
			// 
			this.toolStrip.AllowMerge = false;
			this.toolStrip.BackColor = System.Drawing.Color.White;
			this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnRefreshAllTree,
			this.btnExpand,
			this.btnCollapse});
			this.toolStrip.Location = new System.Drawing.Point(5, 5);
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.toolStrip.Size = new System.Drawing.Size(226, 25);
			this.toolStrip.TabIndex = 13;
			this.toolStrip.Text = "toolStrip1";
			this.toolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripLevels_ItemClicked);
			// 
			// btnRefreshAllTree
			// 
			this.btnRefreshAllTree.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnRefreshAllTree.Image = global::LegislatorWord.Document.Properties.Resources.refresh;
			this.btnRefreshAllTree.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnRefreshAllTree.Name = "btnRefreshAllTree";
			this.btnRefreshAllTree.Size = new System.Drawing.Size(23, 22);
			this.btnRefreshAllTree.Text = "Aktualizuj strukturę dokumentu";
			this.btnRefreshAllTree.ToolTipText = "Aktualizuj strukturę dokumentu";
			this.btnRefreshAllTree.Click += new System.EventHandler(this.RefreshAllTree_Click);
			// 
			// btnExpand
			// 
			this.btnExpand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnExpand.Image = global::LegislatorWord.Document.Properties.Resources._16x16_rozwin_wszystko;
			this.btnExpand.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnExpand.Name = "btnExpand";
			this.btnExpand.Size = new System.Drawing.Size(23, 22);
			this.btnExpand.Text = "Rozwiń wszystko";
			this.btnExpand.ToolTipText = "Rozwiń wszystko";
			this.btnExpand.Click += new System.EventHandler(this.btnExpand_Click);
			// 
			// btnCollapse
			// 
			this.btnCollapse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnCollapse.Image = global::LegislatorWord.Document.Properties.Resources._16x16_zwin_wszystko;
			this.btnCollapse.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnCollapse.Name = "btnCollapse";
			this.btnCollapse.Size = new System.Drawing.Size(23, 22);
			this.btnCollapse.Text = "Zwiń wszystko";
			this.btnCollapse.ToolTipText = "Zwiń wszystko";
			this.btnCollapse.Click += new System.EventHandler(this.btnCollapse_Click);
			// 
			// tabLegalBasis
			// 
			this.tabLegalBasis.Controls.Add(this.meltazaProductListPane);
			this.tabLegalBasis.Controls.Add(this.btnXML);
			this.tabLegalBasis.Controls.Add(this.btnRemoveEmptyLines);
			this.tabLegalBasis.ImageIndex = 1;
			this.tabLegalBasis.Location = new System.Drawing.Point(4, 23);
			this.tabLegalBasis.Name = "tabLegalBasis";
			this.tabLegalBasis.Padding = new System.Windows.Forms.Padding(3);
			this.tabLegalBasis.Size = new System.Drawing.Size(242, 557);
			this.tabLegalBasis.TabIndex = 1;
			this.tabLegalBasis.Text = "BELTETO Meltaza";
			this.tabLegalBasis.UseVisualStyleBackColor = true;
			// 
			// meltazaProductListPane
			// 
			this.meltazaProductListPane.Dock = System.Windows.Forms.DockStyle.Fill;
			this.meltazaProductListPane.IsDocumentProtected = false;
			this.meltazaProductListPane.LegislatorDirectory = null;
			this.meltazaProductListPane.Location = new System.Drawing.Point(3, 3);
			this.meltazaProductListPane.MinimumSize = new System.Drawing.Size(235, 170);
			this.meltazaProductListPane.Name = "meltazaProductListPane";
			this.meltazaProductListPane.Size = new System.Drawing.Size(236, 551);
			this.meltazaProductListPane.TabIndex = 8;
			this.meltazaProductListPane.ZipxFilePath = null;
			this.meltazaProductListPane.GetLegalBasisText += new LegislatorWord.MeltazaIntegration.Common.RecognizeLegalBasisHandler(this.meltazaProductListPane_RecognizeLegalBasis);
			this.meltazaProductListPane.AddLegalBasis += new LegislatorWord.MeltazaIntegration.Common.AddLegalBasisHandler(this.meltazaProductListPane_AddLegalBasis);
			this.meltazaProductListPane.RebuildLegalBasis += new LegislatorWord.MeltazaIntegration.Common.RebuildLegalBasisHandler(this.meltazaProductListPane_RebuildLegalBasis);
			// 
			// btnXML
			// 
			this.btnXML.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.btnXML.Location = new System.Drawing.Point(60, -8269);
			this.btnXML.Name = "btnXML";
			this.btnXML.Size = new System.Drawing.Size(0, 27);
			this.btnXML.TabIndex = 7;
			this.btnXML.Text = "Generuj XML";
			this.btnXML.UseVisualStyleBackColor = true;
			this.btnXML.Visible = false;
			this.btnXML.Click += new System.EventHandler(this.btnXML_Click);
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "spisTresci.png");
			this.imageList.Images.SetKeyName(1, "podstawaPrawna_16.png");
			this.imageList.Images.SetKeyName(2, "refresh.png");
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuAddAttachment,
			this.mnuAddBinAttachment,
			this.mnuAttProps,
			this.toolStripSeparator1,
			this.mnuShowErrorDetailsForm});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(199, 120);
			this.contextMenuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip1_ItemClicked);
			// 
			// mnuAddAttachment
			// 
			this.mnuAddAttachment.Image = global::LegislatorWord.Document.Properties.Resources.zalacznik;
			this.mnuAddAttachment.Name = "mnuAddAttachment";
			this.mnuAddAttachment.Size = new System.Drawing.Size(198, 22);
			this.mnuAddAttachment.Text = "Dodaj załącznik";
			// 
			// mnuAddBinAttachment
			// 
			this.mnuAddBinAttachment.Image = global::LegislatorWord.Document.Properties.Resources.zalacznik_binarny;
			this.mnuAddBinAttachment.Name = "mnuAddBinAttachment";
			this.mnuAddBinAttachment.Size = new System.Drawing.Size(198, 22);
			this.mnuAddBinAttachment.Text = "Dodaj załącznik binarny";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(195, 6);
			// 
			// mnuShowErrorDetailsForm
			// 
			this.mnuShowErrorDetailsForm.Image = global::LegislatorWord.Document.Properties.Resources.show_error_dialog16;
			this.mnuShowErrorDetailsForm.Name = "mnuShowErrorDetailsForm";
			this.mnuShowErrorDetailsForm.Size = new System.Drawing.Size(198, 22);
			this.mnuShowErrorDetailsForm.Text = "Wyświel opis błędu";
			this.mnuShowErrorDetailsForm.Visible = false;
			this.mnuShowErrorDetailsForm.Click += new System.EventHandler(this.mnuShowErrorDetailsForm_Click);
			// 
			// mnuAttProps
			// 
			this.mnuAttProps.Name = "mnuAttProps";
			this.mnuAttProps.Size = new System.Drawing.Size(198, 22);
			this.mnuAttProps.Text = "Właściwości załącznika";
			// 
			// LTree
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.pnlTree);
			this.Name = "LTree";
			this.Size = new System.Drawing.Size(250, 584);
			this.pnlTree.ResumeLayout(false);
			this.tabs.ResumeLayout(false);
			this.tabTree.ResumeLayout(false);
			this.tabTree.PerformLayout();
			this.treeViewPanel.ResumeLayout(false);
			this.panelTop.ResumeLayout(false);
			this.panelTop.PerformLayout();
			this.toolStripBig.ResumeLayout(false);
			this.toolStripBig.PerformLayout();
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.tabLegalBasis.ResumeLayout(false);
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TreeView treeView;
		private System.Windows.Forms.Button btnRemoveEmptyLines;
		private System.Windows.Forms.Panel pnlTree;
		private System.Windows.Forms.Button btnXML;
		private System.Windows.Forms.TabControl tabs;
		private System.Windows.Forms.TabPage tabTree;
		private System.Windows.Forms.TabPage tabLegalBasis;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.Panel panelTop;
		private LegislatorWord.Document.UserControlsAndForms.Controls.CustomPanel treeViewPanel;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem mnuAddAttachment;
		private System.Windows.Forms.ToolStripMenuItem mnuAddBinAttachment;
		private System.Windows.Forms.ToolStrip toolStrip;
		private System.Windows.Forms.ToolStripButton btnRefreshAllTree;
		private System.Windows.Forms.ToolStripButton btnExpand;
		private System.Windows.Forms.ToolStripButton btnCollapse;
		private LegislatorWord.MeltazaIntegration.Controls.MeltazaProductListPane meltazaProductListPane;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem mnuShowErrorDetailsForm;
		private System.Windows.Forms.ToolStrip toolStripBig;
		private System.Windows.Forms.ToolStripButton btnSwitchGenerateTree;
		private System.Windows.Forms.ToolStripButton btnRemEmptyLines;
		private System.Windows.Forms.ToolStripButton btnRemoveErrors;
		private System.Windows.Forms.ToolStripMenuItem mnuAttProps;
	}
}
